/*
 * Builds its two tabs in code. Edit shows a chosen script's source and saves it back; Manage ticks
 * scripts on or off, creates new ones and deletes them. Each change goes straight to the
 * IScriptManager. After New or Delete, FillLists rebuilds both lists from the manager's Scripts,
 * so the tabs stay in step with each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// Edits the scripts (tab 0) and manages them (tab 1): which are enabled, new and delete.
    /// Changes to the enabled scripts count from the next start.
    /// </summary>
    class ScriptsDialog : Form
    {
        private IScriptManager m_ScriptManager;
        private TabControl tabControl;
        private ComboBox comboBoxScripts;
        private TextBox textBoxSource;
        private CheckedListBox checkedListBoxScripts;
        private TextBox textBoxNewName;

        /// <summary>
        /// Only the reference is copied out of the ref parameter. Assigning to it here would change
        /// the caller's variable, but this constructor does not.
        /// </summary>
        public ScriptsDialog(ref IScriptManager scriptManager, Point location)
        {
            m_ScriptManager = scriptManager;
            tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            TabPage tabPageEdit = new TabPage("Edit");
            TabPage tabPageManage = new TabPage("Manage");
            tabControl.TabPages.Add(tabPageEdit);
            tabControl.TabPages.Add(tabPageManage);

            comboBoxScripts = new ComboBox();
            // DropDownList lets the user pick only scripts that already exist, not type a name.
            comboBoxScripts.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxScripts.SetBounds(8, 8, 300, 24);
            comboBoxScripts.SelectedIndexChanged += new EventHandler(comboBoxScripts_SelectedIndexChanged);
            Button buttonSave = NewButton("Save", 316, 7, new EventHandler(buttonSave_Click));
            textBoxSource = new TextBox();
            textBoxSource.Multiline = true;
            // AcceptsTab keeps the Tab key in the source text instead of moving focus to the next
            // control.
            textBoxSource.AcceptsTab = true;
            textBoxSource.AcceptsReturn = true;
            textBoxSource.ScrollBars = ScrollBars.Both;
            textBoxSource.WordWrap = false;
            textBoxSource.Font = new Font(FontFamily.GenericMonospace, 9F);
            textBoxSource.SetBounds(8, 40, 708, 488);
            textBoxSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabPageEdit.Controls.AddRange(new Control[] { comboBoxScripts, buttonSave, textBoxSource });

            checkedListBoxScripts = new CheckedListBox();
            checkedListBoxScripts.CheckOnClick = true;
            checkedListBoxScripts.SetBounds(8, 8, 400, 480);
            // ItemCheck fires before the check state changes, which is why the handler reads
            // e.NewValue and not the item's current state.
            checkedListBoxScripts.ItemCheck += new ItemCheckEventHandler(checkedListBoxScripts_ItemCheck);
            textBoxNewName = new TextBox();
            textBoxNewName.SetBounds(416, 8, 200, 24);
            Button buttonNew = NewButton("New", 624, 7, new EventHandler(buttonNew_Click));
            Button buttonDelete = NewButton("Delete", 416, 40, new EventHandler(buttonDelete_Click));
            tabPageManage.Controls.AddRange(new Control[] { checkedListBoxScripts, textBoxNewName, buttonNew, buttonDelete });

            Controls.Add(tabControl);
            ClientSize = new Size(724, 541);
            Font = SystemFonts.MessageBoxFont;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            Text = "Scripts";
            FillLists();
        }

        private static Button NewButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, y, 75, 25);
            button.Click += click;
            return button;
        }

        public void SetTabPage(int index)
        {
            tabControl.SelectedIndex = index;
        }

        private void FillLists()
        {
            // Both lists are filled from the same Scripts list, so the combo box and the checked
            // list hold the same items at the same indices.
            comboBoxScripts.Items.Clear();
            checkedListBoxScripts.Items.Clear();
            foreach (Script script in m_ScriptManager.Scripts)
            {
                comboBoxScripts.Items.Add(script);
                checkedListBoxScripts.Items.Add(script, script.Enabled);
            }
            if (comboBoxScripts.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, and that handler loads the first
                // script's source.
                comboBoxScripts.SelectedIndex = 0;
            }
            else
            {
                textBoxSource.Text = "";
            }
        }

        private void comboBoxScripts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing another script replaces the text box's contents, so unsaved edits to the
            // previous script are lost.
            textBoxSource.Text = m_ScriptManager.GetSource((Script)comboBoxScripts.SelectedItem);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (comboBoxScripts.SelectedItem != null)
            {
                m_ScriptManager.Save((Script)comboBoxScripts.SelectedItem, textBoxSource.Text);
            }
        }

        private void checkedListBoxScripts_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Each tick rewrites enabled.dat right away.
            m_ScriptManager.SetEnabled((Script)checkedListBoxScripts.Items[e.Index], e.NewValue == CheckState.Checked);
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // Leading and trailing spaces are trimmed off, and a blank name is ignored. Spaces
            // inside the name turn into underscores in the class Create writes.
            if (textBoxNewName.Text.Trim() != "")
            {
                m_ScriptManager.Create(textBoxNewName.Text.Trim());
                textBoxNewName.Text = "";
                FillLists();
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (checkedListBoxScripts.SelectedItem != null)
            {
                // The script's file is deleted from disk, and its name is dropped from
                // enabled.dat.
                m_ScriptManager.Delete((Script)checkedListBoxScripts.SelectedItem);
                FillLists();
            }
        }
    }
}
