/*
 * Edits a default sign width and height and a movie size limit in three spin boxes. The
 * constructor clamps its arguments into each box's range, and the properties read the boxes back
 * as whole numbers.
 */
using System;
using System.Windows.Forms;

namespace ezMELibrary
{
    /// <summary>
    /// Default sign size and the size limit of an exported movie.
    /// </summary>
    public partial class FormSignDefaultOptions : Form
    {
        public FormSignDefaultOptions(int width, int height, int movieSizeLimit)
        {
            InitializeComponent();
            // Clamping keeps the NumericUpDown setter from throwing on out-of-range input: a width
            // of 5000 becomes 4096 and 0 becomes 1. The property setters below do not clamp.
            numWidth.Value = Math.Max(numWidth.Minimum, Math.Min(numWidth.Maximum, width));
            numHeight.Value = Math.Max(numHeight.Minimum, Math.Min(numHeight.Maximum, height));
            numSizeLimit.Value = Math.Max(numSizeLimit.Minimum, Math.Min(numSizeLimit.Maximum, movieSizeLimit));
        }

        public int SignWidth { get { return (int)numWidth.Value; } set { numWidth.Value = value; } }
        public int SignHeight { get { return (int)numHeight.Value; } set { numHeight.Value = value; } }
        public int SignMoiveSizeLimit { get { return (int)numSizeLimit.Value; } set { numSizeLimit.Value = value; } }
    }
}
