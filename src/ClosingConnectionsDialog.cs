using System.Drawing;
using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// Shown at close while feeds are still being fetched.
    /// </summary>
    class ClosingConnectionsDialog : DialogForm
    {
        public ClosingConnectionsDialog(Point location)
            : base("Crayfish", 354, 60)
        {
            StartPosition = FormStartPosition.Manual;
            Location = location;
            ControlBox = false;
            AddControl(new Label(), 12, 20, 330, 20, "Closing connections, please wait...");
        }
    }
}
