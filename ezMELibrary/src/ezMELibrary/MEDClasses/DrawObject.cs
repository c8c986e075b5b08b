/*
 * Defines a drawable object built around a JBitmap, with a type tag, name, size, smoothing mode,
 * transparency color and alpha, plus a binary stream format for them. The base header order is:
 * type byte, name length int, ASCII name bytes, width int, height int, ARGB int, antialias byte,
 * alpha byte. WriteToStream and LoadFromStream must keep that order identical. BitmapObject calls
 * the base method first and then appends or reads its pixel data as a single-frame MyBitmaps
 * block, preceded by a marker int.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;

namespace ezMELibrary.MEDClasses
{
    [Serializable]
    public class DrawObject
    {
        public enum TMyAntialias { None, Smooth };

        /// <summary>
        /// Streams store this as one byte. dtNone is 255 and the others count up from 0.
        /// </summary>
        public enum DrawObjectType: byte
        {
            dtNone = 255,
            dtBitmap = 0,
            dtText = 1,
            dtAvi = 2,
            dtGif = 3,
            dtToken = 4,
            dtRectangle = 5,
            dtLine = 6,
            dtOval = 7,
            dtArtisticText = 8,
            dtShape = 9,
            dtBMPText = 10
        };
        
        public string Name = "";

        /// <summary>
        /// Size lives in the bitmap, and setters round to whole pixels with Math.Round's default
        /// to-even rule: 10.5 becomes 10 and 11.5 becomes 12.
        /// </summary>
        public float Width
        {
            get
            {
                return bitmap.Width;
            }

            set
            {
                bitmap.Width = ((int)System.Math.Round(value));
            }
        }

        public float Height
        {
            get
            {
                return bitmap.Height;
            }

            set
            {
                bitmap.Height = ((int)System.Math.Round(value));
            }
        }

        protected JBitmap bitmap = new JBitmap();

        protected  DrawObjectType m_Type;
        public string version;

        /// <summary>
        /// Any smoothing mode other than None reads as Smooth, and setting Smooth stores
        /// HighQuality. So a bitmap set to AntiAlias reads back as Smooth and becomes HighQuality
        /// if that value is assigned back.
        /// </summary>
        public TMyAntialias Antialias
        {
            get
            {
                TMyAntialias tix = TMyAntialias.Smooth;
                switch (bitmap.smooth)
                {
                    case System.Drawing.Drawing2D.SmoothingMode.Default:
                    case System.Drawing.Drawing2D.SmoothingMode.HighSpeed:
                    case System.Drawing.Drawing2D.SmoothingMode.HighQuality:
                    case System.Drawing.Drawing2D.SmoothingMode.AntiAlias:
                        tix = TMyAntialias.Smooth;
                        break;
                    case System.Drawing.Drawing2D.SmoothingMode.None:
                        tix = TMyAntialias.None;
                        break;
                }
                return tix;
            }

            set
            {
                switch (value)
                {
                    case TMyAntialias.Smooth:
                        bitmap.smooth = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        break;
                    case TMyAntialias.None:
                        bitmap.smooth = System.Drawing.Drawing2D.SmoothingMode.None;
                        break;
                }
            }
        }

         protected byte Alpha;
         protected Color TranColor;

        public DrawObject()
        {
            Antialias = TMyAntialias.Smooth;
            version = "2.0";
        }

        public  DrawObjectType GetDrawObjectType()
        {
            return this.m_Type;
        }

        public virtual void SetSize(float W, float H)
        {
            bitmap.SetWidthHeight(W, H);
        }

        public void SetWidth(float W)
        {
            bitmap.Width = ((int)System.Math.Round(W));
        }

        public  void SetHeight(float H)
        {
            bitmap.Height = ((int)System.Math.Round(H));
        }

        /// <summary>
        /// The bitmap field is taken over, and smoothing comes with it because it lives in the
        /// bitmap. TranColor, Alpha and version are left unchanged.
        /// </summary>
        public void Assign(DrawObject value)
        {
            this.bitmap = value.bitmap;
            this.m_Type = value.m_Type;
            this.Name = value.Name;
        }

        public JBitmap GetBitmap()
        {
            return bitmap;
        }

        public RectangleF GetRect()
        {
            RectangleF tmp_Rect = new RectangleF(0, 0, Width, Height);
            return tmp_Rect;
        }

        // draws the object to bitmap
        public void DrawTo(Bitmap bm32, Rectangle dr, Rectangle sr)
        {
            // Copies the sr region of this object's bitmap into the dr region of bm32, in pixel
            // units. The image is scaled when the two rectangles differ in size.
            using (Graphics mybm32 = Graphics.FromImage(bm32))
            using (Graphics BitmapOriginal = Graphics.FromImage(bitmap.GetBitmap()))
            {
                mybm32.DrawImage(bitmap.GetBitmap(), dr, sr, GraphicsUnit.Pixel);
            }
        }

        //write this as opposed to the whole obect
        public virtual void WriteToStream(Stream S)
        {
            int L;
            BinaryWriter bw = new BinaryWriter(S);

            byte typet = (byte)m_Type;
            bw.Write(typet);

            // The length written is the character count. ASCIIEncoding yields one byte per
            // character, with non-ASCII characters becoming '?', so it equals the byte count the
            // reader expects.
            L = Name.Length;
            bw.Write(L);
            ASCIIEncoding encoding = new ASCIIEncoding();
            Byte[] cvBytes = encoding.GetBytes(Name);
            bw.Write(cvBytes, 0, cvBytes.GetLength(0));

            bw.Write((int)Width);
            bw.Write((int)Height);

            int tmp_TColor = Convert.ToInt32(TranColor.ToArgb());
            bw.Write(tmp_TColor);

            // The byte is the enum ordinal: None is 0 and Smooth is 1.
            byte nomatter = (byte)(int)Antialias;
            bw.Write(nomatter);

            bw.Write((byte)Alpha);

        }

        public virtual void LoadFromStream(Stream S)
        {
            int L, W, H;

            BinaryReader br = new BinaryReader(S);

            // Each read must follow WriteToStream's order exactly, or every later field is
            // misread.
            this.m_Type = (DrawObjectType)br.ReadByte();

            L = br.ReadInt32();
            byte[] cvBytes = new byte[L];
            cvBytes = br.ReadBytes(L);
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            Name = encoding.GetString(cvBytes);

            W = br.ReadInt32();
            H = br.ReadInt32();

            // A fresh blank bitmap of the stored size replaces the current one. Antialias is set
            // after this so that it applies to the new bitmap, and any pixel content comes from
            // subclasses.
            bitmap = new JBitmap();
            bitmap.SetWidthHeight(W, H);

            TranColor = new Color();
            ColorConverter c = new ColorConverter();
            int tmp_Tcolor = br.ReadInt32();
            TranColor = Color.FromArgb(tmp_Tcolor);

            byte matnter = (byte)br.ReadByte();
            Antialias = (TMyAntialias)matnter;
            matnter = (byte)br.ReadByte();
            Alpha = matnter;
        }

        public void CopyTo(JBitmap dstbm)
        {
            dstbm.Assign(this.bitmap);
        }
    }

    [Serializable]
    public class BitmapObject : DrawObject
    {
        public BitmapObject()
        {
            this.m_Type = DrawObjectType.dtBitmap;
        }


        public BitmapObject(string Filename)
        {
            GetBitmap().LoadFromFile(Filename);
            m_Type = DrawObjectType.dtBitmap;
        }

        public BitmapObject(JBitmap bmp)
        {
            bitmap = bmp;
            m_Type = DrawObjectType.dtBitmap;
        }

        public override void LoadFromStream(Stream S)
        {
            base.LoadFromStream(S);
            // The header is already consumed when this check throws, so the stream is left past
            // it.
            if (this.m_Type != DrawObjectType.dtBitmap) throw (new Exception("Not a Bitmap Object!"));

            int tmp;

            BinaryReader br = new BinaryReader(S);

            //get a status as to if this is really
            //a MyBitmap group or not  First 4-bytes
            tmp = br.ReadInt32();
            // Without the marker, those four bytes are still consumed and the blank bitmap from
            // the base header remains.
            if (tmp == 0x4D42594D)
            {
                //lets make one and have it do the good work
                MyBitmaps MB = new MyBitmaps(S);
                // Only the first frame becomes this object's bitmap.
                MB.SetFrameIndex(0);

                //get the internal bitmap object
                bitmap = MB.GetBitmap();
            }
        }

        public override void WriteToStream(Stream S)
        {
            base.WriteToStream(S);
            // Same marker value that LoadFromStream tests for, written straight after the base
            // header.
            int tmp = 0x4D42594D;
            BinaryWriter bw = new BinaryWriter(S);
            bw.Write(tmp);
            // Saves the current bitmap as a single MyBitmaps frame, the layout LoadFromStream reads.
            // MyBitmaps keeps its rows bottom up, so a flipped copy is stored.
            int W = GetBitmap().Width, H = GetBitmap().Height;
            MyBitmaps MB = new MyBitmaps(W, H);
            Bitmap flipped = new Bitmap(W, H, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(flipped))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                // The three points give the destination's upper-left, upper-right and lower-left
                // corners. Mapping them to (0,H), (W,H) and (0,0) mirrors the image vertically,
                // and nearest-neighbor sampling with half-pixel offset copies pixels without
                // blending.
                g.DrawImage(GetBitmap().GetBitmap(), new Point[] { new Point(0, H), new Point(W, H), new Point(0, 0) });
            }
            MB.AddBitmap(flipped);
            MB.WriteToStream(S);
        }
    }
}
