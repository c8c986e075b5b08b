using System;
using System.IO;
using System.Windows.Forms;
using DShowNET;

namespace VideoImportLibrary
{
  /// <summary>
  /// FormVideoImport for a quick-media tile: it opens the file at once and imports frames at the
  /// tile's thumbnail size. The caller shows the dialog only when VideoImported is true; afterwards
  /// it takes bmpSet as the tile's frames and MediaName as its label.
  /// </summary>
  public partial class FormVideoThumbnailImport : FormVideoImport
  {
    /// <summary>True when the file plays in the dialog.</summary>
    public bool VideoImported;

    /// <summary>The file's name without its folder.</summary>
    public string MediaName;

    public FormVideoThumbnailImport(string filename, int width, int height)
    {
      this.InitializeComponent();
      this.MediaName = Path.GetFileName(filename);
      // FormVideoImport checks for DirectX when it is first shown. This form opens the file before
      // it is shown, so the check comes first here.
      if (!DsUtils.IsCorrectDirectXVersion())
      {
        MessageBox.Show("DirectX 8.1 NOT installed!", "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      this.VideoImported = this.OpenFileVideo(filename, width, height);
    }

    /// <summary>
    /// Frames imported but not applied are dropped, so a cancelled import leaves the tile as it was.
    /// </summary>
    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      if (this.DialogResult != DialogResult.OK)
        this.bmpSet = null;
      base.OnFormClosed(e);
    }
  }
}
