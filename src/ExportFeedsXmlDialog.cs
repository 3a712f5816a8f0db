using System;
using System.IO;
using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// Picks the folder to export the feeds to, offering the folders used before.
    /// </summary>
    class ExportFeedsXmlDialog : DialogForm
    {
        private IFeedManager m_FeedManager;
        private ComboBox comboBoxPath;

        public ExportFeedsXmlDialog(IFeedManager feedManager)
            : base("Export as Xml", 444, 92)
        {
            m_FeedManager = feedManager;
            AddControl(new Label(), 12, 14, 50, 20, "Folder:");
            comboBoxPath = AddControl(new ComboBox(), 64, 12, 288, 24, null);
            comboBoxPath.Items.AddRange(m_FeedManager.LastExportPaths.ToArray());
            AddControl(new Button(), 358, 11, 75, 25, "Browse...").Click += new EventHandler(buttonBrowse_Click);
            AddButton("OK", DialogResult.OK, 277, 56).Click += new EventHandler(buttonOK_Click);
            AddButton("Cancel", DialogResult.Cancel, 358, 56);
            FormClosing += new FormClosingEventHandler(ExportFeedsXmlDialog_FormClosing);
        }

        /// <summary>
        /// The folder, ending with a separator, since file names are appended to it. Nothing
        /// typed stays empty rather than becoming the file system's root.
        /// </summary>
        public string SelectedPath
        {
            get
            {
                string path = comboBoxPath.Text.Trim();
                return path == "" || path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    comboBoxPath.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Without a folder, OK leaves the dialog open.
        /// </summary>
        private void ExportFeedsXmlDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && SelectedPath == "")
            {
                DialogResult = DialogResult.None;
                e.Cancel = true;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Remember(m_FeedManager.LastExportPaths, SelectedPath);
        }
    }
}
