/*
 * GPCContent holds a raw byte payload together with display metadata: ID, name, thumbnail image,
 * group, size and duration. ToTokenListContent parses that payload as a message page and renders
 * the page's image. It then wraps the image as one full-page image token inside a token list and
 * serializes the list into a new TokenListContent. setData has to be called with a non-null array
 * before the conversion can succeed.
 */
using System;
using System.Drawing;
using System.IO;

namespace DalmeRio.GPCControls
{
    public class GPCContent
    {
        /// <summary>
        /// Raw payload bytes, null until setData stores an array; ToTokenListContent parses them.
        /// </summary>
        byte[] GPCData;
        int _ID;
        public int ID { get => _ID; set => _ID = value; }
        string _Name;
        public string Name { get => _Name; set => _Name = value; }
        Image _Image;
        public Image Image { get => _Image; set => _Image = value; }
        String _Group;
        public string Group { get => _Group; set => _Group = value; }
        private Size _DisplaySize;
        public Size DisplaySize { get => _DisplaySize; set => _DisplaySize = value; }
        int _Duration;  

        public int Duration { get => _Duration; set => _Duration = value; }

        /// <summary>
        /// The thumbnail is a blank 64×48 bitmap, while DisplaySize stays 0×0, so the two do not
        /// match.
        /// </summary>
        public GPCContent()
        {
            this.ID = 0;
            this.Name = "...";
            this.Image = new Bitmap(64, 48);
            this.Group = "None";
            this.DisplaySize = new Size(0, 0);
            this.Duration = 5;
        }
        /// <summary>
        /// Image and DisplaySize share the given size; for example, (320, 240) gives a 320×240
        /// bitmap and a 320×240 display size.
        /// </summary>
        public GPCContent(int w, int h)
        {
            this.ID = 0;
            this.Name = "...";
            this.Image = new Bitmap(w, h);
            this.Group = "None";
            this.DisplaySize = new Size(w, h);
            this.Duration = 5;
        }
        public byte[] getData()
        {
            return GPCData;
        }

        /// <summary>
        /// Null is rejected and the previous payload is kept; any non-null array, even an empty
        /// one, replaces it.
        /// </summary>
        public bool setData(byte[] data)
        {
            if (data != null)
            {
                this.GPCData = data;
                return true;
            }
            else
            {return false; }

        }

        /// <summary>
        /// A page that does not load (or no data set) gives an empty token list named after the
        /// item, so callers always get data to write.
        /// </summary>
        public DalmeRio.Token.TokenListContent ToTokenListContent()
        {
            try
            {
                MessageEditor.MessagePage page = new MessageEditor.MessagePage();
                // A null GPCData makes the MemoryStream constructor throw ArgumentNullException,
                // which the catch below turns into the empty fallback.
                page.fromStream(new System.IO.MemoryStream(GPCData));

                page.BuildImage();
                Token.TokenListContent tlc = new DalmeRio.Token.TokenListContent();
                tlc.DisplaySize = new System.Drawing.Size(page.Width, page.Height);
                tlc.Duration = page.Duration;
                tlc.Name = this.Name;
                TokenLibrary.Token.TokenList tokenlist = new TokenLibrary.Token.TokenList();
                // The page's duration and size go into both the content and the token list, so
                // both describe the same page.
                tokenlist.Duration = page.Duration;
                tokenlist.Height = page.Height;
                tokenlist.Width = page.Width;
                tokenlist.Hint = this.Name;
                TokenLibrary.Token.TokenImage ti = new TokenLibrary.Token.TokenImage();

                // A single image token placed at the origin covers the whole page, so the list
                // shows the rendered page as one picture.
                ti.PosX = 0;
                ti.PosY = 0;
                ti.Height = page.Height;
                ti.Width = page.Width;

                ti.ImageList.Add(page.Image);
                tokenlist.m_TokenList.Add(ti);

                tlc.setData(tokenlist.WriteToStream().ToArray());
                return tlc;


            }
            catch (Exception)
            {

            }
            Token.TokenListContent empty = new DalmeRio.Token.TokenListContent();
            empty.Name = this.Name;
            empty.setData(empty.GenerateTokenHeader());
            return empty;

        }
    }
}
