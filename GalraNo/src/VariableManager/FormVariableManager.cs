/*
 * Hosts a UserControlVariableManager, docked to fill a centered 740 by 547 client area, and adds
 * no behavior beyond designer setup and disposal.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace GalraNo.VariableManager
{
    public class FormVariableManager : Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private UserControlVariableManager userControlVariableManager1;

        public FormVariableManager()
            : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null and this branch is
            // skipped.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.userControlVariableManager1 = new GalraNo.VariableManager.UserControlVariableManager();
            this.SuspendLayout();
            // userControlVariableManager1
            this.userControlVariableManager1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlVariableManager1.Location = new System.Drawing.Point(0, 0);
            this.userControlVariableManager1.Name = "userControlVariableManager1";
            this.userControlVariableManager1.Size = new System.Drawing.Size(740, 547);
            this.userControlVariableManager1.TabIndex = 0;
            // FormVariableManager
            this.ClientSize = new System.Drawing.Size(740, 547);
            this.Controls.Add(this.userControlVariableManager1);
            this.Name = "FormVariableManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormVariableManager";
            this.ResumeLayout(false);
        }

    }
}
