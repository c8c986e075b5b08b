// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// AdvTree is a WinForms TreeView of Nodes. It draws each node's check box, image and text, and the node's
// further cells in its Columns (one after another when it has none); it reports SelectedIndexChanged
// and skips nodes that are not Selectable.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class AdvTree : TreeView, ISupportInitialize
    {
        private const int ImageSize = 16;
        private const int CheckBoxSize = 13;
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private readonly ColumnHeaderCollection columns = new ColumnHeaderCollection();
        private readonly Collection<ElementStyle> styles = new Collection<ElementStyle>();
        private readonly ImageList imageSpace = new ImageList();

        public event EventHandler SelectedIndexChanged;

        public AdvTree()
        {
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            HideSelection = false;
            ShowNodeToolTips = true;
            // An empty image keeps room before each node's text, where the node's own Image is drawn.
            imageSpace.ImageSize = new Size(ImageSize, ImageSize);
            imageSpace.Images.Add(new Bitmap(ImageSize, ImageSize));
            ImageList = imageSpace;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ColumnHeaderCollection Columns
        {
            get { return columns; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<ElementStyle> Styles
        {
            get { return styles; }
        }

        public ElementStyle NodeStyle { get; set; }
        public ElementStyle NodeStyleSelected { get; set; }
        /// <summary>
        /// Only stored here; nothing in this stub moves nodes by dragging. In DotNetBar's AdvTree,
        /// setting it to true lets the user drag nodes to move them.
        /// </summary>
        public bool DragDropEnabled { get; set; }
        /// <summary>
        /// ExpandButtonType and ExpandWidth are only stored here; the expand buttons are the
        /// TreeView's own. DotNetBar's AdvTree draws those buttons in the chosen shape and width.
        /// </summary>
        public eExpandButtonType ExpandButtonType { get; set; }
        public int ExpandWidth { get; set; }
        public string LicenseKey { get; set; }
        public eSelectionStyle SelectionBoxStyle { get; set; }

        public new Node SelectedNode
        {
            get { return base.SelectedNode as Node; }
            set
            {
                if (value == null && base.SelectedNode != null)
                {
                    base.SelectedNode = null;
                    OnSelectedIndexChanged(EventArgs.Empty);
                }
                else
                    base.SelectedNode = value;
            }
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            Node node = e.Node as Node;
            if (node != null && !node.Selectable)
                e.Cancel = true;
            base.OnBeforeSelect(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            Node node = e.Node as Node;
            if (node != null && node.CheckBoxVisible && !CheckBoxes && e.X >= node.Bounds.X && e.X < node.Bounds.X + CheckBoxSize + 2)
                node.Checked = !node.Checked;
            base.OnNodeMouseClick(e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            Invalidate();
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            Node node = e.Node as Node;
            if (node == null || e.Bounds.Width <= 0 || e.Bounds.Height <= 0)
            {
                e.DrawDefault = true;
                base.OnDrawNode(e);
                return;
            }
            Graphics g = e.Graphics;
            Rectangle bounds = e.Bounds;
            bool selected = node.IsSelected;
            // Of an ElementStyle, only BackColor and TextColor are used when drawing here.
            // DotNetBar also draws a style's other settings, such as gradients and borders.
            ElementStyle style = node.Style ?? (selected && NodeStyleSelected != null ? NodeStyleSelected : NodeStyle);
            Color back = style != null && !style.BackColor.IsEmpty ? style.BackColor : selected && node.Style == null ? SystemColors.Highlight : BackColor;
            Color fore = style != null && !style.TextColor.IsEmpty ? style.TextColor : selected && node.Style == null ? SystemColors.HighlightText : ForeColor;
            int right = SelectionBoxStyle == eSelectionStyle.FullRowSelect ? ClientSize.Width : bounds.Right;
            using (SolidBrush brush = new SolidBrush(back))
                g.FillRectangle(brush, bounds.X, bounds.Y, right - bounds.X, bounds.Height);
            Image image = node.Image;
            if (image != null)
                g.DrawImage(image, new Rectangle(bounds.X - ImageSize - 3, bounds.Y + (bounds.Height - ImageSize) / 2, ImageSize, ImageSize));

            int x = bounds.X;
            if (node.CheckBoxVisible && !CheckBoxes)
            {
                ControlPaint.DrawCheckBox(g, new Rectangle(x + 1, bounds.Y + (bounds.Height - CheckBoxSize) / 2, CheckBoxSize, CheckBoxSize),
                    node.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
                x += CheckBoxSize + 3;
            }
            Font font = node.NodeFont ?? Font;
            int columnRight = columns.Count > 0 ? columns[0].Width.Absolute : int.MaxValue;
            int textRight = Math.Min(columnRight, ClientSize.Width);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            if (textRight > x)
                TextRenderer.DrawText(g, node.Text, font, new Rectangle(x, bounds.Y, textRight - x, bounds.Height), fore, flags);

            // Cells 1.. go into columns 1.., or one after another after the text when there are no columns.
            int cellX = columns.Count > 0 ? columnRight : x + TextRenderer.MeasureText(node.Text, font).Width + 8;
            for (int i = 1; i < node.Cells.Count; i++)
            {
                int width;
                if (columns.Count > 0)
                {
                    if (i >= columns.Count)
                        break;
                    width = columns[i].Width.Absolute;
                }
                else
                    width = TextRenderer.MeasureText(node.Cells[i].Text ?? "", font).Width + 8 + (node.Cells[i].Images.Image != null ? ImageSize + 2 : 0);
                Cell cell = node.Cells[i];
                int cx = cellX;
                if (cell.Images.Image != null)
                {
                    g.DrawImage(cell.Images.Image, new Rectangle(cx, bounds.Y + (bounds.Height - ImageSize) / 2, ImageSize, ImageSize));
                    cx += ImageSize + 2;
                }
                if (!string.IsNullOrEmpty(cell.Text) && cellX + width > cx)
                    TextRenderer.DrawText(g, cell.Text, font, new Rectangle(cx, bounds.Y, cellX + width - cx, bounds.Height), fore, flags);
                cellX += width;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                imageSpace.Dispose();
            base.Dispose(disposing);
        }
    }
}
