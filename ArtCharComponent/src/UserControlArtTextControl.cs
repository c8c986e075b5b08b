/*
 * Loads bitmap font descriptions from .ofn files under a directory, groups them by font name with
 * sizes in ascending order, and shows one rendered preview per group in an image combo box. The
 * Fonts list is the shared state: the source combo's index picks a group in Fonts, and the size
 * combo's index picks an entry inside that group. Both combos must be filled from Fonts in the
 * same order for GetSelectedFont and SetFont to work. Choosing a group refills the size combo and
 * selects its first entry, and a change in either combo raises OnBMPFontChanged.
 * GetFontFromDirectory must run first, or nothing can be selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using ArtCharComponent;
using ArtCharComponent.ImageCombo;
using GalraNoMessagePlayerLibrary;

namespace ArtCharComponent
{
    public class UserControlArtTextControl : UserControl
    {
        public delegate void OnBMPFontChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// The attribute applies to the event's generated add and remove accessors, so subscribing
        /// and unsubscribing take a lock on the instance.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event OnBMPFontChangedEventHandler OnBMPFontChanged;

        private void fireFontChangedEvent()
        {
            // With no subscribers the event field is null, so raising it without this check would
            // throw.
            if (OnBMPFontChanged != null)
                OnBMPFontChanged(this, EventArgs.Empty);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxFontSource = new System.Windows.Forms.ComboBox();
            this.labelFont = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxFontSize = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            comboBoxFontSource.DropDownHeight = 300;
            comboBoxFontSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFontSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            comboBoxFontSource.FormattingEnabled = true;
            comboBoxFontSource.IntegralHeight = false;
            comboBoxFontSource.ItemHeight = 24;
            comboBoxFontSource.Location = new System.Drawing.Point(72, 3);
            comboBoxFontSource.Name = "comboBoxFontSource";
            comboBoxFontSource.Size = new System.Drawing.Size(138, 32);
            comboBoxFontSource.TabIndex = 0;
            comboBoxFontSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxFontSource_SelectedIndexChanged);
            // 
            // labelFont
            // 
            labelFont.AutoSize = true;
            labelFont.Location = new System.Drawing.Point(4, 13);
            labelFont.Name = "labelFont";
            labelFont.Size = new System.Drawing.Size(62, 13);
            labelFont.TabIndex = 1;
            labelFont.Text = "Font Name:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 44);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(54, 13);
            label1.TabIndex = 2;
            label1.Text = "Font Size:";
            // 
            // comboBoxFontSize
            // 
            comboBoxFontSize.FormattingEnabled = true;
            comboBoxFontSize.Location = new System.Drawing.Point(72, 41);
            comboBoxFontSize.Name = "comboBoxFontSize";
            comboBoxFontSize.Size = new System.Drawing.Size(64, 21);
            comboBoxFontSize.TabIndex = 3;
            comboBoxFontSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxFontSize_SelectedIndexChanged);
            // 
            // UserControlArtTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(comboBoxFontSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(labelFont);
            this.Controls.Add(comboBoxFontSource);
            this.Name = "UserControlArtTextControl";
            this.Size = new System.Drawing.Size(215, 68);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.Label label1;
        private ComboBox comboBoxFontSize;
        private ComboBox comboBoxFontSource;
        public UserControlArtTextControl()
        {
            InitializeComponent();
            Fonts = new List<FontGroup>();
        }

        public void GetFontFromDirectory(string path)
        {
            // Fonts is emptied before scanning, so a new call replaces the earlier result instead
            // of adding to it.
            Fonts.Clear();
            //loads all files (also in subdirectories) which have the extension .ofn
            foreach (string file in Directory.GetFiles(path, "*.ofn", SearchOption.AllDirectories))
            {
                // Files whose info comes back null are skipped.
                FontInfo info = BMPTextFont.ReadFontInfo(file);
                if (info != null)
                {
                    bool notsorted = true;
                    foreach (FontGroup group in Fonts)
                    {
                        if (group.FontFamilyName.CompareTo(info.FontName) == 0)
                        {
                            // Counts the sizes smaller than the new one to keep each group sorted
                            // ascending. With sizes 10, 14 and 20, a new 14 gets index 1 and goes
                            // before the existing 14.
                            int index = 0;
                            foreach (FontInfo sub in group.Fonts)
                            {
                                if (sub.FontSize < info.FontSize)
                                    index++;
                                else
                                    break;
                            }
                            group.Fonts.Insert(index, info);
                            notsorted = false;
                            break;
                        }
                    }
                    // No group has this font name yet. Groups therefore keep the order in which
                    // their names were first found.
                    if (notsorted)
                    {
                        FontGroup group = new FontGroup();
                        group.FontFamilyName = info.FontName;
                        group.Fonts.Add(info);
                        Fonts.Add(group);
                    }
                }
            }
            RefreshFontRadioBox();
        }

        private void RefreshFontRadioBox()
        {
            // Builds one preview image per group, in the same order as Fonts, so combo indices
            // line up with group indices.
            List<ImageAndText> items = new List<ImageAndText>();
            var baseFont = new Font("Times New Roman", 12);
            foreach (var fontGroup in Fonts)
            {
                var r = new BMPTextRenderer();
                // Fonts[0] is the smallest size, because each group is sorted ascending.
                r.Font = fontGroup.Fonts[0].GetFontSet();
                // The bitmap is 150 pixels wide and two pixels taller than the font, so the sample
                // text fits with a small margin.
                var bitmap = new Bitmap(150, r.Font.FontHeight + 2);
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Transparent);
                    r.DrawString(g, "BMP Font", new Point(0, 0), 1, 1);
                }
                var imageAndText = new ImageAndText(bitmap, "", baseFont);
                items.Add(imageAndText);
            }
            comboarray = items.ToArray();

            ComboBoxTools.DisplayImagesAndText(comboBoxFontSource, comboarray);
            if (comboarray.Length > 0)
                comboBoxFontSource.SelectedIndex = 0;
        }

        private void comboBoxFontSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 when the list is empty or has no selection, so this guard prevents
            // an indexing error.
            if (comboBoxFontSource.SelectedIndex >= 0 && comboBoxFontSource.SelectedIndex < Fonts.Count)
            {
                comboBoxFontSize.Items.Clear();
                foreach (FontInfo info in Fonts[comboBoxFontSource.SelectedIndex].Fonts)
                    comboBoxFontSize.Items.Add(info.FontSize.ToString());
                // Index 0 always exists here, because each group is created holding one font.
                comboBoxFontSize.SelectedIndex = 0;
                fireFontChangedEvent();
            }
        }

        public FontInfo GetSelectedFont()
        {
            // Returns null unless both combo indices fall inside Fonts and the chosen group.
            if (comboBoxFontSource.SelectedIndex >= 0 && comboBoxFontSource.SelectedIndex < Fonts.Count)
            {
                if (comboBoxFontSize.SelectedIndex >= 0 && comboBoxFontSize.SelectedIndex < Fonts[comboBoxFontSource.SelectedIndex].Fonts.Count)
                {
                    return Fonts[comboBoxFontSource.SelectedIndex].Fonts[comboBoxFontSize.SelectedIndex];
                }
            }
            return null;
        }

        /// <summary>
        /// Looks for an exact match on name and size, then selects it. Setting the source index
        /// first refills the size list, then the size index is set. The font-changed event may fire
        /// more than once. Returns false for null or no match and leaves the selection unchanged.
        /// </summary>
        public bool SetFont(FontInfo font)
        {
            if (font == null)
                return false;
            foreach (FontGroup group in Fonts)
            {
                if (font.FontName == group.FontFamilyName)
                {
                    foreach (FontInfo info in group.Fonts)
                    {
                        if (info.FontSize == font.FontSize)
                        {
                            comboBoxFontSource.SelectedIndex = Fonts.IndexOf(group);
                            comboBoxFontSize.SelectedIndex = group.Fonts.IndexOf(info);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private List<FontGroup> Fonts;

        private void comboBoxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            fireFontChangedEvent();
        }

        ImageCombo.ImageAndText[] comboarray;
    }
}
