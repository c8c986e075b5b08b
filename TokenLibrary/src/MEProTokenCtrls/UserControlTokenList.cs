/*
 * Shows every stored token as a grid row with a tick box, an image and a name, and hands back the
 * tokens the user ticked. The constructor builds the grid, creates a DBTokenContentManager and
 * calls RenewDataGrid. RenewDataGrid loads all token contents, fills and sorts the rows, then
 * raises TokenListModified. GetCurrentSelectedTokens finds ticked rows through the TokenContent
 * stored in each row's Tag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GalraNo.EventLog;

namespace TokenLibrary.MEProTokenCtrls
{
    public class UserControlTokenList : UserControl
    {
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXToken;
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewImageColumn ColumnImage;
        private DataGridViewTextBoxColumn ColumnName;
        /// <summary>
        /// Backing delegate for TokenListModified; it stays null while no handler is attached.
        /// </summary>
        private ModifiedEventHandler modifiedHandler;
        private DBTokenContentManager tokenMgr;
        /// <summary>
        /// Holds the list from the last load; GetTokenList returns this same list object, or null
        /// if the first load threw before assigning it.
        /// </summary>
        private System.Collections.Generic.List<TokenContent> tokenlist;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle Style1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle Style2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle Style3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewXToken = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXToken)).BeginInit();
            this.SuspendLayout();
            //
            //dataGridViewXToken
            //
            this.dataGridViewXToken.AllowUserToAddRows = false;
            Style1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            Style1.BackColor = System.Drawing.SystemColors.Control;
            Style1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(134));
            Style1.ForeColor = System.Drawing.SystemColors.WindowText;
            Style1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            Style1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            Style1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewXToken.ColumnHeadersDefaultCellStyle = Style1;
            this.dataGridViewXToken.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewXToken.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.Column1, this.ColumnImage, this.ColumnName});
            Style2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            Style2.BackColor = System.Drawing.SystemColors.Window;
            Style2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(134));
            Style2.ForeColor = System.Drawing.SystemColors.WindowText;
            Style2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            Style2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            Style2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewXToken.DefaultCellStyle = Style2;
            this.dataGridViewXToken.Dock = DockStyle.Fill;
            this.dataGridViewXToken.EnableHeadersVisualStyles = false;
            this.dataGridViewXToken.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewXToken.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewXToken.MultiSelect = false;
            this.dataGridViewXToken.Name = "dataGridViewXToken";
            Style3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            Style3.BackColor = System.Drawing.SystemColors.Control;
            Style3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(134));
            Style3.ForeColor = System.Drawing.SystemColors.WindowText;
            Style3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            Style3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            Style3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewXToken.RowHeadersDefaultCellStyle = Style3;
            this.dataGridViewXToken.RowTemplate.Height = 48;
            this.dataGridViewXToken.Size = new System.Drawing.Size(314, 419);
            this.dataGridViewXToken.TabIndex = 2;
            //
            //Column1
            //
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.Width = 32;
            //
            //ColumnImage
            //
            this.ColumnImage.HeaderText = "Image";
            this.ColumnImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColumnImage.Name = "ColumnImage";
            this.ColumnImage.Width = 70;
            //
            //ColumnName
            //
            this.ColumnName.HeaderText = "Token Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnName.Width = 150;
            //
            //UserControlTokenList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewXToken);
            this.Name = "UserControlTokenList";
            this.Size = new System.Drawing.Size(314, 419);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXToken)).EndInit();
            this.ResumeLayout(false);
        }
        public event ModifiedEventHandler TokenListModified
        {
            // Synchronized locks the instance, so concurrent add and remove calls cannot lose a
            // handler during the combine or remove.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add{modifiedHandler = ((ModifiedEventHandler)System.Delegate.Combine(modifiedHandler, value));}
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove{modifiedHandler = ((ModifiedEventHandler)System.Delegate.Remove(modifiedHandler, value));}
        }
        private void fireModifiedEvent()
        {
            if (modifiedHandler != null)
                modifiedHandler(this, System.EventArgs.Empty);
        }
        public System.Collections.Generic.List<TokenContent> GetTokenList()
        {
            return tokenlist;
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UserControlTokenList()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();

            tokenMgr = new DBTokenContentManager();

            RenewDataGrid();
        }
        private void RenewDataGrid()
        {
            try
            {
                dataGridViewXToken.Rows.Clear();

                tokenlist = tokenMgr.getAllTokenContents();

                int index = 0;

                // Each token becomes one row: the TokenContent goes in Tag, the image in column 1
                // and the name in column 2, while the column 0 tick box starts unset.
                for (int i = 0; i < tokenlist.Count; i++)
                {
                    index = dataGridViewXToken.Rows.Add();
                    dataGridViewXToken.Rows[index].Tag = tokenlist[i];
                    dataGridViewXToken.Rows[index].Cells[1].Value = tokenlist[i].TokenImage;
                    dataGridViewXToken.Rows[index].Cells[2].Value = tokenlist[i].Name;
                    // Sets each loaded row to 32 pixels, overriding the template height of 48.
                    dataGridViewXToken.Rows[index].Height = 32;
                }

                // Sorts by the name column; Tag moves with its row, so after sorting the row order
                // no longer matches tokenlist.
                dataGridViewXToken.Sort(dataGridViewXToken.Columns[2], System.ComponentModel.ListSortDirection.Ascending);

                // Raised only after a full load; on an exception no event fires and the grid may
                // be partly filled.
                fireModifiedEvent();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }
        private void panelEx1_Click(object sender, System.EventArgs e)
        {
        }

        public System.Collections.Generic.List<TokenContent> GetCurrentSelectedTokens()
        {
            System.Collections.Generic.List<TokenContent> selectedlist = new System.Collections.Generic.List<TokenContent>();

            foreach (DataGridViewRow dr in dataGridViewXToken.Rows)
            {
                try
                {
                    // Convert.ToBoolean gives false for a null cell value, so a box that was never
                    // ticked is skipped.
                    if ((System.Convert.ToBoolean(dr.Cells[0].Value)))
                    {
                        if ((dr.Tag is TokenContent))
                            selectedlist.Add((TokenContent)dr.Tag);
                        // Unticking means each call consumes the selection, so a second call
                        // returns an empty list until boxes are ticked again.
                        dr.Cells[0].Value = false;
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure on one row is logged, and the loop goes on to the next row.
                    EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                }
            }

            return selectedlist;
        }
        public delegate void ModifiedEventHandler(object sender, System.EventArgs e);
    }
}
