/*
 * Lists the .cs files in the scripts folder and remembers which of them are enabled, in
 * enabled.dat. Instantiate compiles a script's source in memory and creates each public concrete
 * class in it, so the constructors run at once. Create, Delete and SetEnabled change the files and
 * the in-memory list together. SetEnabled and Delete rewrite enabled.dat in full from that list.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.CSharp;

namespace Crayfish
{
    /// <summary>
    /// The scripts in the scripts folder under the data folder: name.cs files, with the names
    /// of the enabled ones in enabled.dat. Instantiate compiles a script and creates each of
    /// its public classes, whose constructors hook the script to ScriptingMethods.
    /// </summary>
    public class ScriptManager : IScriptManager
    {
        private string m_Folder;
        private List<Script> m_Scripts = new List<Script>();
        private List<object> m_Instances = new List<object>();

        /// <summary>
        /// Scripts reach the events through ScriptingMethods.m_Events.
        /// </summary>
        public ScriptManager(ScriptingEvents events)
        {
            // Script paths are built by appending the file name to this folder, which is why the
            // folder name ends with a separator.
            m_Folder = Variables.BasePath + "scripts" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(m_Folder);
            List<string> enabled = new List<string>();
            if (File.Exists(m_Folder + "enabled.dat"))
            {
                enabled.AddRange(File.ReadAllLines(m_Folder + "enabled.dat", Encoding.UTF8));
            }
            // Files are sorted by full path, so the list keeps the same order from one start to
            // the next.
            foreach (string file in Directory.GetFiles(m_Folder, "*.cs").OrderBy(f => f))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                // A script is enabled only if its file name without extension appears exactly as a
                // line of enabled.dat.
                m_Scripts.Add(new Script(name, file, enabled.Contains(name)));
            }
        }

        public List<Script> Scripts
        {
            get { return m_Scripts; }
        }

        public void Instantiate(Script script)
        {
            try
            {
                CompilerParameters parameters = new CompilerParameters();
                parameters.GenerateInMemory = true;
                parameters.ReferencedAssemblies.Add("System.dll");
                parameters.ReferencedAssemblies.Add("System.Drawing.dll");
                parameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
                // Referencing this program's own assembly lets scripts use its types, such as
                // ScriptingMethods.
                parameters.ReferencedAssemblies.Add(typeof(ScriptManager).Assembly.Location);
                CompilerResults results;
                using (CSharpCodeProvider provider = new CSharpCodeProvider())
                {
                    results = provider.CompileAssemblyFromSource(parameters, GetSource(script));
                }
                // If there is any error, every compiler message is shown together and nothing is
                // instantiated.
                if (results.Errors.HasErrors)
                {
                    string details = String.Join(Environment.NewLine,
                        results.Errors.Cast<CompilerError>().Select(error => error.ToString()).ToArray());
                    new MyMessageBoxError("The script \"" + script.Name + "\" does not compile.", details).ShowDialog();
                    return;
                }
                foreach (Type type in results.CompiledAssembly.GetTypes())
                {
                    // Only public, non-abstract classes with a parameterless constructor are
                    // created. Other types in the script are skipped.
                    if (type.IsPublic && type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        // The instances are kept in this list so they stay referenced for the life
                        // of the manager.
                        m_Instances.Add(Activator.CreateInstance(type));
                    }
                }
            }
            catch (Exception exp)
            {
                // This also catches exceptions thrown by a script's constructors. Instances
                // created before the failure stay in the list.
                new MyMessageBoxError("The script \"" + script.Name + "\" failed: " + exp.Message, exp.ToString()).ShowDialog();
            }
        }

        public string GetSource(Script script)
        {
            return File.ReadAllText(script.FilePath, Encoding.UTF8);
        }

        public void Save(Script script, string source)
        {
            File.WriteAllText(script.FilePath, source, Encoding.UTF8);
        }

        public void SetEnabled(Script script, bool enabled)
        {
            script.Enabled = enabled;
            SaveEnabled();
        }

        /// <summary>
        /// A new script holds a class to start from. A script that exists is left as it is.
        /// </summary>
        public Script Create(string name)
        {
            // Names are compared exactly. A name that already exists returns the existing script,
            // and its file is not touched.
            Script script = m_Scripts.FirstOrDefault(s => s.Name == name);
            if (script != null)
            {
                return script;
            }
            script = new Script(name, m_Folder + name + ".cs", false);
            // The class name swaps spaces for underscores and changes nothing else. For example,
            // "my script" becomes class my_script in the file "my script.cs".
            Save(script, "using Crayfish;\r\n\r\npublic class " + name.Replace(" ", "_") +
                "\r\n{\r\n    public " + name.Replace(" ", "_") + "()\r\n    {\r\n    }\r\n}\r\n");
            // A new script starts disabled, so enabled.dat does not need to change here.
            m_Scripts.Add(script);
            return script;
        }

        public void Delete(Script script)
        {
            File.Delete(script.FilePath);
            // The script is removed from the list after its file is deleted. Rewriting enabled.dat
            // then drops its name.
            m_Scripts.Remove(script);
            SaveEnabled();
        }

        private void SaveEnabled()
        {
            // The file is rewritten in full, holding the enabled names in list order.
            File.WriteAllLines(m_Folder + "enabled.dat",
                m_Scripts.Where(s => s.Enabled).Select(s => s.Name).ToArray(), Encoding.UTF8);
        }
    }
}
