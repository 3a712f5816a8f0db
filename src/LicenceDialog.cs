/*
 * Shows a key-entry dialog that displays a caller-supplied reason. Activate passes the typed text
 * to the licence manager and, on success, thanks the user, marks the main window's register menu
 * as registered and closes. Buy, shown only on request, opens a purchase page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace Crayfish
{
    partial class LicenceDialog : Form
    {
        private LicenceManager m_Manager;
        private IMainWindowClient m_Client;
        
        internal LicenceDialog(LicenceManager manager, string reason, bool ShowBuyButton, IMainWindowClient client)
        {
            InitializeComponent();
            
            m_Client = client;
            // The Buy button starts hidden and becomes visible only when ShowBuyButton is true.
            buttonBuy.Visible = false;
            Font = SystemFonts.MessageBoxFont;
            label1.Text = reason;
            m_Manager = manager;
            if (ShowBuyButton)
            {
                buttonBuy.Visible = true;
            }
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            // When InstallLicence returns false, the dialog stays open and this handler shows no
            // message.
            if (m_Manager.InstallLicence(textBox1.Text))
            {
                System.Windows.Forms.MessageBox.Show("Thank you for you purchase.");
                m_Client.SetRegisterMenuStateAndText("Registered", false);
                Close();
            }
        }

        private void buttonBuy_Click(object sender, EventArgs e)
        {
            try
            {
                NativeMethods.OpenUrl("http://sites.fastspring.com/obtalio/product/crayfish");
            }
            catch (Exception exp)
            {
                // A failure to open the page is only written to the console, and the dialog stays
                // open.
                Console.WriteLine(exp.Message);
            }
        }
    }
}
