/*
 * Builds a set of 16 named palettes of 15 colours each and copies them between option objects.
 * Each Me3Pallete starts with the Standard colours. The PaletteOptions constructor then renames
 * the palettes and overwrites palettes 1 to 11 with 14-step gradients that run from bright to
 * dark, leaving each one's last colour transparent. Assign works palette by palette through
 * Me3Pallete.Assign, so only colours are copied and each object keeps its own names.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// ME3 compatible palette info
    /// </summary>
    public class PaletteOptions
    {
        /// <summary>
        /// Stores ME3 compatible palette values
        /// </summary>
        public class Me3Pallete
        {
            public string name = "Standard";
            /// <summary>
            /// Fixed at 15 entries; Assign and the gradient loops index it directly, so a shorter
            /// array would throw.
            /// </summary>
            public Color[] Colors = new Color[15];

            public Me3Pallete()
            {
                // Index 0 is black, 1 is white, 2 to 13 step around the hue circle from red back
                // to orange, and 14 is transparent.
                Colors[0] = Color.FromArgb(255, Color.Black);
                Colors[1] = Color.FromArgb(255, Color.White);
                Colors[2] = Color.FromArgb(255, Color.Red);
                Colors[3] = Color.FromArgb(255,255,0,128);
                Colors[4] = Color.FromArgb(255,255,0,255);
                Colors[5] = Color.FromArgb(255,128,0,255);
                Colors[6] = Color.FromArgb(255,0,0,255);
                Colors[7] = Color.FromArgb(255,0,128,255);
                Colors[8] = Color.FromArgb(255,0,255,255);
                Colors[9] = Color.FromArgb(255,0,255,128);
                Colors[10] = Color.FromArgb(255,0, 255,0);
                Colors[11] = Color.FromArgb(255,128,255,0);
                Colors[12] = Color.FromArgb(255, 255,255,0);
                Colors[13] = Color.FromArgb(255,255,128,0);
                Colors[14] = Color.Transparent;
            }

            /// <summary>
            /// Copies only the 15 colours; name is left unchanged. Because Color is a struct, the
            /// two palettes share no colour state afterwards.
            /// </summary>
            public void Assign(Me3Pallete val)
            {
                for (int i = 0; i < 15; i++) Colors[i] = val.Colors[i];
            }
        }

        /// <summary>
        /// Always filled with 16 palettes by the constructor, and the nested Assign expects every
        /// slot to be non-null.
        /// </summary>
        public Me3Pallete[] items = new Me3Pallete[16];
        /// <summary>
        /// Starts at 0, which is the position of the Standard palette in items.
        /// </summary>
        public int selected = 0;

        /// <summary>
        /// Creates new instance of object and sets palette values
        /// </summary>
        public PaletteOptions()
        {
            for (int i = 0; i < 16; i++)
            {
                items[i] = new Me3Pallete();
                // Palette 1 keeps the default "Standard" name here until the grayscale loop
                // renames it.
                if (i == 0) items[i].name = "Standard";
                if (i > 1) items[i].name = "Custom" + (i + 1);
            }

            int val;
            // Only slots 0 to 13 are overwritten, so slot 14 stays transparent in every gradient
            // palette.
            for (int i = 0; i < 14; i++)
            {
                // Integer division gives the brightness steps. For example, i=0 gives 255, i=1
                // gives 255*13/14=236, and i=13 gives 18, so the darkest step never reaches 0.
                val = 255 * (14 - i) / 14;
                items[1].Colors[i] = Color.FromArgb(255, val, val, val);
                items[1].name = "Grayscale";
            }

            for (int i = 0; i < 14; i++)
            {
                val = 255 * (14 - i) / 14;
                items[2].Colors[i] = Color.FromArgb(255, val, 0, 0);
                items[2].name = "Reds";
            }
            for (int i = 0; i < 14; i++)
            {
                val = 255 * (14 - i) / 14;
                items[3].Colors[i] = Color.FromArgb(255, 0, val, 0);
                items[3].name = "Greens";
            }
            for (int i = 0; i < 14; i++)
            {
                val = 255 * (14 - i) / 14;
                items[4].Colors[i] = Color.FromArgb(255, 0, 0, val);
                items[4].name = "Blues";
            }
            for (int i = 0; i < 14; i++)
            {
                val = 255 * (14 - i) / 14;
                items[5].Colors[i] = Color.FromArgb(255, val, val, 0);
                items[5].name = "Yellows";
            }
            for (int i = 0; i < 14; i++)
            {
                val = 255 * (14 - i) / 14;
                items[6].Colors[i] = Color.FromArgb(255, val, 0, val);
                items[6].name = "Magentas";
            }
            for (int i = 0; i < 14; i++)
            {
                val = 255 * (14 - i) / 14;
                items[7].Colors[i] = Color.FromArgb(255, 0, val, val);
                items[7].name = "Cyans";
            }
            for (int i = 0; i < 14; i++)
            {
                val = 255 * (14 - i) / 14;
                // Halving one channel tints the ramp; at i=0 this gives (255,127,0).
                items[8].Colors[i] = Color.FromArgb(255, val, val / 2, 0);
                items[8].name = "Browns";
            }
            for (int i = 0; i < 14; i++)
            {
                val = 255 * (14 - i) / 14;
                items[9].Colors[i] = Color.FromArgb(255, val / 2, val, 0);
                items[9].name = "Warm Green";
            }
            for (int i = 0; i < 14; i++)
            {
                val = 255 * (14 - i) / 14;
                items[10].Colors[i] = Color.FromArgb(255, val / 2, 0, val);
                items[10].name = "Purples";
            }
            for (int i = 0; i < 14; i++)
            {
                val = 255 * (14 - i) / 14;
                items[11].Colors[i] = Color.FromArgb(255, val / 2, val, val);
                items[11].name = "Teals";
            }
            // Palettes 12 to 15 keep the Standard colours and are named Custom13 to Custom16.
            for (int i = 12; i < 16; i++)
            {
                val = i+1;
                items[i].name = "Custom" + val;
            }
        }

        /// <summary>
        /// Copy values of fields between two objects of this class or derived from this one.
        /// </summary>
        /// <param name="val">Object, which values are to be copied</param>
        public void Assign(PaletteOptions val)
        {
            // Assumes val has 16 non-null palettes; names are not copied, only colours.
            for (int i = 0; i < 16; i++) items[i].Assign(val.items[i]);
        }

    }
}
