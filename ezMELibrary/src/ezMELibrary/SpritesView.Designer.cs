namespace ezMELibrary
{
    partial class SpritesView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.listEffects = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.HelpVisible = false;
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(200, 320);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.propertyGrid1_SelectedGridItemChanged);
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // listEffects
            // 
            this.listEffects.Dock = System.Windows.Forms.DockStyle.Right;
            this.listEffects.Items.AddRange(new object[] {
            "Move In",
            "Move Out",
            "Fade In",
            "Fade Out",
            "Scale In",
            "Scale Out",
            "Move To",
            "Rotate",
            "Sparkle In",
            "Crawl"});
            this.listEffects.Location = new System.Drawing.Point(200, 0);
            this.listEffects.Name = "listEffects";
            this.listEffects.Size = new System.Drawing.Size(90, 320);
            this.listEffects.TabIndex = 1;
            this.listEffects.DoubleClick += new System.EventHandler(this.listEffects_DoubleClick);
            // 
            // SpritesView
            // 
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.listEffects);
            this.Name = "SpritesView";
            this.Size = new System.Drawing.Size(290, 320);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.ListBox listEffects;
    }
}
