/*
 * Provides an owner-drawn combo box that paints each item as an optional image from an attached
 * ImageList followed by its text. Items of type ComboBoxExItem supply the text and an image index.
 * Any other item, and the edit area with nothing selected, is drawn as plain text through the
 * exception path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace ezMELibrary.MEDClasses
{
    public class ComboBoxEx : System.Windows.Forms.ComboBox
    {
        private System.Windows.Forms.ImageList imageList;

        public System.Windows.Forms.ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; }
        }

        public ComboBoxEx()
            : base()
        {
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// ImageList must be assigned before the first item is drawn, because ImageSize is read
        /// before the try block.
        /// </summary>
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs ea)
        {
            ea.DrawBackground();
            ea.DrawFocusRectangle();
            ComboBoxExItem item;
            Size imgsize = imageList.ImageSize;
            Rectangle bounds = ea.Bounds;
            try
            {
                // The cast throws for items that are not ComboBoxExItem. Items[-1] also throws
                // when Index is -1, so both cases end up in the catch.
                item = (ComboBoxExItem)Items[ea.Index];
                if (item.ImageIndex != -1)
                {
                    imageList.Draw(ea.Graphics, bounds.Left, bounds.Top, item.ImageIndex);
                    // The text is shifted right by the image width. With 16×16 images it starts at
                    // bounds.Left + 16, level with the image's top edge.
                    ea.Graphics.DrawString(item.Text, ea.Font, new SolidBrush(ea.ForeColor), bounds.Left + imgsize.Width, bounds.Top);
                }
                else
                {
                    ea.Graphics.DrawString(item.Text, ea.Font, new SolidBrush(ea.ForeColor), bounds.Left , bounds.Top);
                }
            }
            catch
            {
                // Foreign items are drawn with their ToString(), while Index -1 draws the
                // control's current Text.
                if (ea.Index != -1)
                {
                    ea.Graphics.DrawString(Items[ea.Index].ToString(), ea.Font, new SolidBrush(ea.ForeColor), bounds.Left, bounds.Top);
                }
                else
                {
                    ea.Graphics.DrawString(Text, ea.Font, new SolidBrush(ea.ForeColor), bounds.Left, bounds.Top);
                }
            }
            base.OnDrawItem(ea);
        }

    }
    /// <summary>
    /// Holds one entry's text and ImageIndex, where -1 means no image. The parameterless and
    /// text-only constructors chain down to ("", -1), and ToString returns the text so the combo
    /// box's own text handling shows it.
    /// </summary>
    class ComboBoxExItem
    {
        
        private string _text;
        private int _imageIndex;


        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }


        public ComboBoxExItem()
            : this("")
        {
        }

        public ComboBoxExItem(string text)
            : this(text, -1)
        {
        }

        public ComboBoxExItem(string text, int imageIndex)
        {
            _text = text;
            _imageIndex = imageIndex;
        }

        public override string ToString()
        {
            return _text;
        }

    }
}
