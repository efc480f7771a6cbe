// Stand-in for DevExpress.XtraEditors.CheckEdit of the commercial DevExpress WinForms suite:
// a Windows Forms check box whose text is Properties.Caption.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }
    }

    public class RepositoryItemCheckEdit : ISupportInitialize
    {
        private readonly CheckEdit owner;

        public RepositoryItemCheckEdit(CheckEdit owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
