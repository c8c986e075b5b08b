// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// CircularProgress draws Value (0-100) as a donut; the text in the middle shows the percentage.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CircularProgress : Control
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private int value;

        public CircularProgress()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        /// <summary>
        /// Only stored here; this stub draws a ring for every type. DotNetBar draws a different
        /// shape for each type, such as a pie or spokes.
        /// </summary>
        public eCircularProgressType ProgressBarType { get; set; }
        public bool ProgressTextVisible { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public int Value
        {
            get { return value; }
            // The range is fixed at 0 to 100 here. DotNetBar's CircularProgress takes its range
            // from its Minimum and Maximum properties.
            set { this.value = value < 0 ? 0 : value > 100 ? 100 : value; Invalidate(); }
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = System.Math.Min(ClientSize.Width, ClientSize.Height) - 4;
            if (size <= 0)
                return;
            Rectangle r = new Rectangle((ClientSize.Width - size) / 2, (ClientSize.Height - size) / 2, size, size);
            int thickness = System.Math.Max(2, size / 6);
            r.Inflate(-thickness / 2, -thickness / 2);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (Pen track = new Pen(SystemColors.ControlLight, thickness))
                e.Graphics.DrawEllipse(track, r);
            if (Enabled && value > 0)
            {
                using (Pen pen = new Pen(SystemColors.Highlight, thickness))
                    e.Graphics.DrawArc(pen, r, -90, 360f * value / 100);
            }
            if (ProgressTextVisible && Enabled)
                TextRenderer.DrawText(e.Graphics, value.ToString(), Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
