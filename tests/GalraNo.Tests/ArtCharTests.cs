/*
 * Each test gets a fresh instance, so the constructor builds a new temporary folder of .ofn files
 * and Dispose disposes the picker and deletes that folder. Tests load the folder into the picker
 * and read results back through its child combo boxes, which they find by control name. A family's
 * index is found by selecting each entry and asking the picker for the font it now reports. The
 * assertions depend on the folder's exact contents: the green font at sizes 12 and 10, the 4x7
 * font and one file too short to be a font.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ArtCharComponent;
using ArtCharComponent.ImageCombo;
using GalraNoMessagePlayerLibrary;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// 001's bitmap-font picker over 013's font model: .ofn files listed by family and size,
    /// choosing and setting a font.
    /// </summary>
    public class ArtCharTests : IDisposable
    {
        const string Green = "Green font black drop shadow";
        /// <summary>
        /// A new GUID per instance keeps folders from different tests apart, so one test's Dispose
        /// never deletes another test's files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "artchar-" + Guid.NewGuid().ToString("N"));
        readonly UserControlArtTextControl picker = new UserControlArtTextControl();

        // The editor's font as the build puts it in <exe dir>/Font, the same family at size 10
        // (the size is the .ofn's last Int32), the player's built-in 4x7 font, and a broken file.
        public ArtCharTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "more"));
            byte[] green = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Font", "Green_font_black_drop_shadow_12pt.ofn"));
            File.WriteAllBytes(Path.Combine(folder, "green12.ofn"), green);
            // Overwriting the last four bytes with 10 turns the same family into size 10. It is
            // written into the subfolder "more", so the sizes 10 and 12 that the listing test
            // expects can only both appear if subfolders are searched.
            BitConverter.GetBytes(10).CopyTo(green, green.Length - 4);
            File.WriteAllBytes(Path.Combine(folder, "more", "green10.ofn"), green);
            File.WriteAllBytes(Path.Combine(folder, "small.ofn"), GalraNoMessagePlayerLibrary.Properties.Resources.Jalrobex_4x7);
            // Nine bytes, far too short for a font; the listing must skip it and ReadFontInfo must
            // give null for it.
            File.WriteAllBytes(Path.Combine(folder, "broken.ofn"), new byte[] { 1, 0, 0, 0, 40, 0, 0, 0, 65 });
        }

        public void Dispose()
        {
            picker.Dispose();
            Directory.Delete(folder, true);
        }

        ComboBox Combo(string name)
        {
            // Looks only among the picker's direct children by Name. A missing name gives null,
            // and the failure then shows up at the caller's first use.
            return (ComboBox)picker.Controls[name];
        }

        // Selects each family in turn and returns the index of the one named name.
        int Family(string name)
        {
            // Leaves the last family selected as a side effect, so callers set SelectedIndex again
            // afterwards. The result is -1 when no family matches.
            ComboBox families = Combo("comboBoxFontSource");
            int found = -1;
            for (int i = 0; i < families.Items.Count; i++)
            {
                families.SelectedIndex = i;
                if (picker.GetSelectedFont().FontName == name)
                    found = i;
            }
            return found;
        }

        [Fact]
        public void FolderListsEachFamilyWithItsSampleAndSizes()
        {
            picker.GetFontFromDirectory(folder);

            ComboBox families = Combo("comboBoxFontSource");
            // Two entries: the broken file is skipped and both green files fall under one family.
            Assert.Equal(2, families.Items.Count);
            foreach (ImageAndText item in families.Items)
            {
                Bitmap sample = (Bitmap)item.Image;
                bool lit = false;
                // Only the first 40 columns are searched for a non-transparent pixel, so each
                // sample image must be at least 40 pixels wide or GetPixel throws.
                for (int x = 0; x < 40 && !lit; x++)
                    for (int y = 0; y < sample.Height && !lit; y++)
                        lit = sample.GetPixel(x, y).A > 0;
                Assert.True(lit, "the sample shows the font's glyphs");
            }
            families.SelectedIndex = Family(Green);
            ComboBox sizes = Combo("comboBoxFontSize");
            // The sizes must come in ascending order: 10 first, then 12.
            Assert.Equal(new[] { "10", "12" }, new[] { (string)sizes.Items[0], (string)sizes.Items[1] });
            families.SelectedIndex = Family("4x7");
            Assert.Equal(1, sizes.Items.Count);
        }

        [Fact]
        public void ChoosingAFontRaisesTheEventAndIsReturned()
        {
            picker.GetFontFromDirectory(folder);
            int small = Family("4x7");
            // With exactly two families at indexes 0 and 1, 1 - small picks the other one, so the
            // selection below is a real change that raises the event.
            Combo("comboBoxFontSource").SelectedIndex = 1 - small;
            int changes = 0;
            picker.OnBMPFontChanged += delegate { changes++; };

            Combo("comboBoxFontSource").SelectedIndex = small;

            Assert.True(changes > 0);
            FontInfo chosen = picker.GetSelectedFont();
            Assert.Equal(new object[] { "4x7", 7 }, new object[] { chosen.FontName, chosen.FontSize });
            BMPTextFont font = chosen.GetFontSet();
            Assert.Equal(7, font.FontHeight);
            // In a 4x7 font, two glyphs of 4 pixels each give 8 wide by 7 high.
            Assert.Equal(new Size(8, 7), new BMPTextRenderer { Font = font }.MeasureString("AB", 0, 0));
        }

        [Fact]
        public void SetFontSelectsTheGivenFamilyAndSize()
        {
            picker.GetFontFromDirectory(folder);
            Combo("comboBoxFontSource").SelectedIndex = Family("4x7");

            // SetFont returns true only when the family holds that size; 12 exists, 99 does not.
            Assert.True(picker.SetFont(new FontInfo { FontName = Green, FontSize = 12 }));
            Assert.Equal(12, picker.GetSelectedFont().FontSize);
            Assert.False(picker.SetFont(new FontInfo { FontName = Green, FontSize = 99 }));
        }

        [Fact]
        public void BrokenFontFileIsSkipped()
        {
            // ReadFontInfo is static and reads one file, so no directory listing is involved here.
            Assert.Null(BMPTextFont.ReadFontInfo(Path.Combine(folder, "broken.ofn")));
            FontInfo green = BMPTextFont.ReadFontInfo(Path.Combine(folder, "green12.ofn"));
            Assert.Equal(new object[] { Green, 12 }, new object[] { green.FontName, green.FontSize });
        }
    }
}
