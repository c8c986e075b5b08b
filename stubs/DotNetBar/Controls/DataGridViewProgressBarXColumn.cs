// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// a DataGridView column whose cells draw their integer Value (0-100) as a progress bar with Text on it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewProgressBarXColumn : DataGridViewColumn
    {
        public DataGridViewProgressBarXColumn() : base(new DataGridViewProgressBarXCell())
        {
        }

        /// <summary>The text drawn on every bar of the column; empty shows the percentage.</summary>
        public string Text { get; set; }
    }

    public class DataGridViewProgressBarXCell : DataGridViewTextBoxCell
    {
        public override Type ValueType
        {
            get { return typeof(int); }
        }

        public override object DefaultNewRowValue
        {
            get { return 0; }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, null, errorText, cellStyle,
                advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            int percent = 0;
            if (value != null && value != DBNull.Value)
                percent = Math.Max(0, Math.Min(100, Convert.ToInt32(value)));
            Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 5, cellBounds.Height - 5);
            if (bar.Width <= 0 || bar.Height <= 0)
                return;
            graphics.FillRectangle(SystemBrushes.Window, bar);
            graphics.FillRectangle(Brushes.LimeGreen, bar.X, bar.Y, bar.Width * percent / 100, bar.Height);
            graphics.DrawRectangle(SystemPens.ControlDark, bar);
            DataGridViewProgressBarXColumn column = OwningColumn as DataGridViewProgressBarXColumn;
            string text = column != null && !string.IsNullOrEmpty(column.Text) ? column.Text : percent + "%";
            TextRenderer.DrawText(graphics, text, cellStyle.Font, bar, SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
