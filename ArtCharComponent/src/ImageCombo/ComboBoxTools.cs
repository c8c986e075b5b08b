using System.Drawing;
using System.Windows.Forms;

namespace ArtCharComponent.ImageCombo
{
    /// <summary>
    /// Turns a plain ComboBox into an owner-drawn list of ImageAndText entries.
    /// </summary>
    public static class ComboBoxTools
    {
        /// <summary>
        /// Replaces the combo's items with the given entries; calling it again refills the list
        /// without drawing the entries twice.
        /// </summary>
        public static void DisplayImagesAndText(ComboBox combo, ImageAndText[] items)
        {
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            combo.DrawItem -= DrawImageAndText;
            combo.DrawItem += DrawImageAndText;
            combo.Items.Clear();
            combo.Items.AddRange(items);
        }

        private static void DrawImageAndText(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            ComboBox combo = (ComboBox)sender;
            if (e.Index >= 0 && e.Index < combo.Items.Count)
            {
                ImageAndText item = combo.Items[e.Index] as ImageAndText;
                if (item != null)
                {
                    int x = e.Bounds.Left;
                    if (item.Image != null)
                    {
                        // Bitmap-font samples are light glyphs on a transparent ground, so they
                        // are shown on black as on a sign.
                        Rectangle imageBounds = new Rectangle(x, e.Bounds.Top + (e.Bounds.Height - item.Image.Height) / 2, item.Image.Width, item.Image.Height);
                        e.Graphics.FillRectangle(Brushes.Black, imageBounds);
                        e.Graphics.DrawImage(item.Image, imageBounds);
                        x += item.Image.Width + 2;
                    }
                    using (Brush brush = new SolidBrush(e.ForeColor))
                        e.Graphics.DrawString(item.Text, item.Font ?? e.Font, brush, x, e.Bounds.Top);
                }
            }
            e.DrawFocusRectangle();
        }
    }
}
