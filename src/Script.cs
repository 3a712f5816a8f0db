namespace Crayfish
{
    /// <summary>
    /// A script kept as a C# source file in the scripts folder.
    /// </summary>
    public class Script
    {
        public Script(string name, string filePath, bool enabled)
        {
            Name = name;
            FilePath = filePath;
            Enabled = enabled;
        }

        public string Name { get; private set; }

        public string FilePath { get; private set; }

        public bool Enabled { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
