// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// IntegerInput is a NumberInput that edits an int Value between MinValue and MaxValue.

namespace DevComponents.Editors
{
    public class IntegerInput : NumberInput
    {
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }
    }
}
