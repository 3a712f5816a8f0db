/*
 * Shows the program name, the application's reported version and a one-line description, closed by
 * an OK button.
 */
using System.Windows.Forms;

namespace Crayfish
{
    class AboutDialog : DialogForm
    {
        public AboutDialog()
            : base("About Crayfish", 304, 112)
        {
            AddControl(new Label(), 12, 12, 280, 60,
                "Crayfish " + Application.ProductVersion + "\nA desktop feed reader.");
            AddButton("OK", DialogResult.OK, 217, 76);
        }
    }
}
