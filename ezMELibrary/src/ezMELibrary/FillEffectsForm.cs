/*
 * Lets the user edit the FillEffect in Fill and redraws a small preview after each change. The
 * controls write into Fill as they change, through fill_Changed or the button handlers, and the
 * caller reads Fill once the dialog closes. Cancel does not undo these writes. The sprite field
 * must be set before the Video button is used, because it supplies the frame size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// Edits a fill: solid colour, gradient (one or two colours and a direction), pattern (hatch
    /// style), texture or picture (loaded from a file into the fill's texture) or video (a clip
    /// converted by ImportVideo, through DirectShow, into the fill's video). The result is in Fill.
    /// </summary>
    public partial class FillEffectsForm : Form
    {
        public string TexturesDir = "";
        public string AnimatedBackgrounsDir = "";
        public FillEffect Fill = new FillEffect();
        public SpriteObject sprite = null;

        public FillEffectsForm()
        {
            InitializeComponent();
            // Items are the enum names in value order, and an item's index is cast straight to the
            // enum; this holds only while the enum values run 0, 1, 2 and so on.
            cbType.Items.AddRange(Enum.GetNames(typeof(FillEffect.FillEffectType)));
            cbDirection.Items.AddRange(Enum.GetNames(typeof(FillEffect.GradientFillDirection)));
            this.Shown += new EventHandler(FillEffectsForm_Shown);
        }

        private void FillEffectsForm_Shown(object sender, EventArgs e)
        {
            cbType.SelectedIndex = (int)Fill.EffectType;
            cbDirection.SelectedIndex = (int)Fill.EffectDirection;
            chkTwoColors.Checked = Fill.EffectColorsType == FillEffect.GradientFillType.TwoColors;
            numPattern.Value = Fill.PatternVariant;
            openFileDialog1.InitialDirectory = TexturesDir;
            openFileDialog2.InitialDirectory = AnimatedBackgrounsDir;
            ShowPreview();
        }

        private void fill_Changed(object sender, EventArgs e)
        {
            // SelectedIndex is -1 until an item is chosen, and casting -1 would store an undefined
            // value.
            if (cbType.SelectedIndex >= 0) Fill.EffectType = (FillEffect.FillEffectType)cbType.SelectedIndex;
            if (cbDirection.SelectedIndex >= 0) Fill.EffectDirection = (FillEffect.GradientFillDirection)cbDirection.SelectedIndex;
            Fill.EffectColorsType = chkTwoColors.Checked ? FillEffect.GradientFillType.TwoColors : FillEffect.GradientFillType.OneColor;
            // The up-down control runs from 0 to 52, so the cast to byte never wraps.
            Fill.PatternVariant = (byte)numPattern.Value;
            ShowPreview();
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // Both colour buttons share this handler; sender selects which colour is edited, and a
            // cancelled dialog leaves that colour unchanged.
            colorDialog1.Color = sender == btnColor1 ? Fill.Color1 : Fill.Color2;
            if (colorDialog1.ShowDialog(this) != DialogResult.OK) return;
            if (sender == btnColor1) Fill.Color1 = colorDialog1.Color; else Fill.Color2 = colorDialog1.Color;
            ShowPreview();
        }

        private void btnPicture_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK) return;
            // The file's bitmap is copied into a second Bitmap and then disposed, so the file is
            // not held open while Fill keeps the texture.
            using (Bitmap bm = new Bitmap(openFileDialog1.FileName))
                Fill.Texture = new JBitmap(new Bitmap(bm));
            // Setting the index raises fill_Changed only when the index actually changes, so
            // ShowPreview is also called directly.
            if (Fill.EffectType != FillEffect.FillEffectType.Image) cbType.SelectedIndex = (int)FillEffect.FillEffectType.Texture;
            ShowPreview();
        }

        private void btnVideo_Click(object sender, EventArgs e)
        {
            if (openFileDialog2.ShowDialog(this) != DialogResult.OK) return;
            ImportVideo impVideoForm = new ImportVideo();
            impVideoForm.FileName = openFileDialog2.FileName;
            impVideoForm.FrameWidth = sprite.Width;
            impVideoForm.FrameHeight = sprite.Height;
            impVideoForm.DlgVideoMode = true;
            impVideoForm.ShowDialog(this);
            // mbm stays null when the import yields no clip, and Fill is then left as it was.
            if (impVideoForm.mbm == null) return;
            Fill.Video = new VideoObject(impVideoForm.mbm);
            cbType.SelectedIndex = (int)FillEffect.FillEffectType.Video;
        }

        private void ShowPreview()
        {
            Bitmap bm = new Bitmap(pbPreview.Width, pbPreview.Height);
            using (Graphics g = Graphics.FromImage(bm))
            {
                // A texture or image fill with no loaded texture falls through to a plain clear
                // with Color1, as a video fill does. Gradient previews use 90 degrees for Vertical
                // and 0 for every other direction.
                if (Fill.Texture != null && (Fill.EffectType == FillEffect.FillEffectType.Texture || Fill.EffectType == FillEffect.FillEffectType.Image))
                    g.DrawImage(Fill.Texture.GetBitmap(), 0, 0, bm.Width, bm.Height);
                else if (Fill.EffectType == FillEffect.FillEffectType.Gradient)
                    using (System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, bm.Width, bm.Height), Fill.Color1, Fill.Color2, Fill.EffectDirection == FillEffect.GradientFillDirection.Vertical ? 90f : 0f))
                        g.FillRectangle(b, 0, 0, bm.Width, bm.Height);
                else if (Fill.EffectType == FillEffect.FillEffectType.Pattern)
                    Fill.FillPattern(bm, new RectangleF(0, 0, bm.Width, bm.Height), Fill.Color1, Fill.Color2, Fill.PatternVariant);
                else
                    g.Clear(Fill.Color1);
            }
            Image old = pbPreview.Image;
            pbPreview.Image = bm;
            // The old image is disposed only after the swap, so the picture box never paints a
            // disposed bitmap.
            if (old != null) old.Dispose();
        }
    }
}
