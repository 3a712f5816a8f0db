using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// The look shared by the program's small dialogs, and the placing of their controls.
    /// </summary>
    class DialogForm : Form
    {
        protected DialogForm(string text, int width, int height)
        {
            ClientSize = new Size(width, height);
            Font = SystemFonts.MessageBoxFont;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = text;
        }

        protected T AddControl<T>(T control, int x, int y, int width, int height, string text) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            if (text != null)
            {
                control.Text = text;
            }
            Controls.Add(control);
            return control;
        }

        /// <summary>
        /// A button that closes the dialog with result. The first OK or Yes button is the
        /// accept button, and the Cancel or No button the cancel button.
        /// </summary>
        protected Button AddButton(string text, DialogResult result, int x, int y)
        {
            Button button = AddControl(new Button(), x, y, 75, 25, text);
            button.DialogResult = result;
            if (AcceptButton == null && (result == DialogResult.OK || result == DialogResult.Yes))
            {
                AcceptButton = button;
            }
            if (result == DialogResult.Cancel || result == DialogResult.No)
            {
                CancelButton = button;
            }
            return button;
        }

        /// <summary>
        /// An entry given joins the remembered ones, newest first; an empty one does not.
        /// </summary>
        protected static void Remember(List<string> remembered, string entry)
        {
            if (entry != "")
            {
                remembered.Remove(entry);
                remembered.Insert(0, entry);
            }
        }
    }
}
