using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// Asks a yes or no question. With showDontAskAgain, a box lets the user turn the
    /// confirmation of feed removal off in the registry, whatever the answer.
    /// </summary>
    class MyMessageBoxAsk : DialogForm
    {
        private RegistryManager m_Manager;
        private CheckBox checkBoxDontAsk;

        public MyMessageBoxAsk(string message, RegistryManager manager, bool showDontAskAgain)
            : base("Crayfish", 364, 123)
        {
            m_Manager = manager;
            AddControl(new Label(), 12, 12, 340, 40, message);
            checkBoxDontAsk = AddControl(new CheckBox(), 12, 58, 200, 24, "Don't ask again");
            checkBoxDontAsk.Visible = showDontAskAgain;
            AddButton("Yes", DialogResult.Yes, 196, 88);
            AddButton("No", DialogResult.No, 277, 88);
            FormClosed += new FormClosedEventHandler(MyMessageBoxAsk_FormClosed);
        }

        private void MyMessageBoxAsk_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (checkBoxDontAsk.Checked)
            {
                m_Manager.SetShowRemoveFeedConfirm(false);
            }
        }
    }
}
