using System;
using System.Drawing;
using ArtCharComponent;

namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// Holds a few presentation-related properties of presentation frame.
    /// </summary>
    public class FrameOptions
    {
        /// <summary>
        /// Frame length defaults to 5000; it is a long, in the same units as EffectOptions.Length.
        /// </summary>
        public long Length = 5000;
        public Color BackColor = Color.Black;
        /// <summary>
        /// New frames start with a black background and no transition.
        /// </summary>
        public Transitions.TransitionTypes Transition = Transitions.TransitionTypes.None;

        /// <summary>
        /// Creates new instance of object and sets default display values
        /// </summary>
        public FrameOptions()
        {}

        /// <summary>
        /// Copy values of fields between two objects of this class or derived from this one.
        /// </summary>
        /// <param name="val">Object, which values are to be copied</param>
        public void Assign(FrameOptions val)
        {
            Length = val.Length;
            BackColor = val.BackColor;
            // Assign copies every field, so the target frame fully matches the source.
            Transition = val.Transition;
        }
    }
}
