using System;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;
using GalraNoMessagePlayerLibrary;

namespace ezMELibrary
{
    /// <summary>
    /// Text of a bitmap-font sprite and the picker of the .ofn fonts in the editor's Font folder.
    /// Typing or choosing a font writes both into the sprite's object and raises OnBMPTextChanged.
    /// </summary>
    public partial class UserControlBMPTextEdit : UserControl
    {
        public delegate void OnBMPTextChangedEventHandler(object sender, EventArgs e);
        public event OnBMPTextChangedEventHandler OnBMPTextChanged;

        private BmpArtTextObject textObject = null;
        /// <summary>
        /// While true, Changed ignores the text and font events that SetText itself causes, so
        /// loading a sprite neither writes back into it nor raises OnBMPTextChanged.
        /// </summary>
        private bool setting = false;

        public UserControlBMPTextEdit()
        {
            InitializeComponent();
        }

        public void RefreshFonts()
        {
            if (System.IO.Directory.Exists(GalraNo.GalraNoSettings.FontDirectory))
                artTextControl.GetFontFromDirectory(GalraNo.GalraNoSettings.FontDirectory);
        }

        public FontInfo GetBMPFontInfo()
        {
            // With no font selected the font list is reloaded once; the result can still be null
            // when the Font folder does not exist.
            if (artTextControl.GetSelectedFont() == null) RefreshFonts();
            return artTextControl.GetSelectedFont();
        }

        public void SetText(BmpArtTextObject obj)
        {
            textObject = obj;
            setting = true;
            if (obj != null) RefreshFonts();
            textBoxText.Text = obj == null ? "" : obj.Text;
            if (obj != null && obj.BMPFontInfo != null) artTextControl.SetFont(obj.BMPFontInfo);
            setting = false;
            // With no object the control is disabled and shows empty text.
            this.Enabled = obj != null;
        }

        private void Changed(EventArgs e)
        {
            if (setting || textObject == null) return;
            textObject.Text = textBoxText.Text;
            FontInfo fi = GetBMPFontInfo();
            if (fi != null) textObject.BMPFontInfo = fi;
            if (OnBMPTextChanged != null) OnBMPTextChanged(this, e);
        }

        private void textBoxText_TextChanged(object sender, EventArgs e)
        {
            Changed(e);
        }

        private void artTextControl_OnBMPFontChanged(object sender, EventArgs e)
        {
            Changed(e);
        }
    }
}
