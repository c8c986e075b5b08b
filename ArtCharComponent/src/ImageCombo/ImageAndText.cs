using System.Drawing;

namespace ArtCharComponent.ImageCombo
{
    /// <summary>
    /// One combo box entry: a picture followed by a text drawn in its own font.
    /// </summary>
    public class ImageAndText
    {
        public Image Image;
        public string Text;
        public Font Font;

        public ImageAndText(Image image, string text, Font font)
        {
            Image = image;
            Text = text;
            Font = font;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
