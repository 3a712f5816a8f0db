/*
 * Shows an error message above a read-only, scrollable box holding its details, closed by one OK
 * button.
 */
using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// Shows an error message, with its details below it.
    /// </summary>
    class MyMessageBoxError : DialogForm
    {
        public MyMessageBoxError(string message, string details)
            : base("Crayfish error", 444, 211)
        {
            AddControl(new Label(), 12, 12, 420, 40, message);
            TextBox textBoxDetails = AddControl(new TextBox(), 12, 56, 420, 110, null);
            textBoxDetails.Multiline = true;
            textBoxDetails.ReadOnly = true;
            textBoxDetails.ScrollBars = ScrollBars.Both;
            textBoxDetails.Text = details;
            // AddButton sets CancelButton only for Cancel or No, so making OK the cancel button as
            // well lets Escape close the dialog.
            CancelButton = AddButton("OK", DialogResult.OK, 357, 176);
        }
    }
}
