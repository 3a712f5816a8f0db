using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// Asks the title of a feed made from the current search.
    /// </summary>
    class CreateCustomFeedDialog : DialogForm
    {
        private TextBox textBoxTitle;

        public CreateCustomFeedDialog()
            : base("Create feed from search", 364, 92)
        {
            AddControl(new Label(), 12, 14, 40, 20, "Title:");
            textBoxTitle = AddControl(new TextBox(), 56, 12, 296, 24, null);
            AddButton("OK", DialogResult.OK, 196, 56);
            AddButton("Cancel", DialogResult.Cancel, 277, 56);
        }

        public string Title
        {
            get { return textBoxTitle.Text; }
        }
    }
}
