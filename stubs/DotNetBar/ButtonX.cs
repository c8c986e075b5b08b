// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// ButtonX is a WinForms Button; its colour table and style are kept, text and image alignment are applied,
// a checked button is drawn pressed and the tooltip shows on hover.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        private bool isChecked;
        private string tooltip;
        private ToolTip toolTip;
        private eImagePosition imagePosition;
        private eButtonTextAlignment textAlignment = eButtonTextAlignment.Center;

        /// <summary>
        /// ColorTable and Style are only stored here, so the button is painted as a plain WinForms
        /// button. DotNetBar's ButtonX paints itself from the chosen colour table and style.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Invalidate(); }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set
            {
                tooltip = value;
                if (toolTip == null)
                    toolTip = new ToolTip();
                toolTip.SetToolTip(this, value);
            }
        }

        public eImagePosition ImagePosition
        {
            get { return imagePosition; }
            set
            {
                imagePosition = value;
                switch (value)
                {
                    case eImagePosition.Left: TextImageRelation = TextImageRelation.ImageBeforeText; break;
                    case eImagePosition.Right: TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    case eImagePosition.Top: TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case eImagePosition.Bottom: TextImageRelation = TextImageRelation.TextAboveImage; break;
                }
            }
        }

        public eButtonTextAlignment TextAlignment
        {
            get { return textAlignment; }
            set
            {
                textAlignment = value;
                TextAlign = value == eButtonTextAlignment.Left ? ContentAlignment.MiddleLeft
                    : value == eButtonTextAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (isChecked)
            {
                Rectangle r = ClientRectangle;
                r.Inflate(-2, -2);
                using (Pen pen = new Pen(SystemColors.Highlight, 2))
                    pevent.Graphics.DrawRectangle(pen, r);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
