// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// DoubleInput is a NumberInput that edits a double Value.

namespace DevComponents.Editors
{
    public class DoubleInput : NumberInput
    {
        public DoubleInput()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            DecimalPlaces = 2;
        }

        public new double Value
        {
            get { return (double)base.Value; }
            set { base.Value = (decimal)value; }
        }

        public new double Increment
        {
            get { return (double)base.Increment; }
            set { base.Increment = (decimal)value; }
        }
    }
}
