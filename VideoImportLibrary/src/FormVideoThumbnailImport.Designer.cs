namespace VideoImportLibrary
{
  partial class FormVideoThumbnailImport
  {
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // FormVideoThumbnailImport
      // 
      this.ClientSize = new System.Drawing.Size(686, 345);
      this.Name = "FormVideoThumbnailImport";
      this.Text = "Video Thumbnail Import";
      this.ResumeLayout(false);
    }
  }
}
