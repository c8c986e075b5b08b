/*
 * AnimateObject adds a frame range (StartFrame, EndFrame, CurrentFrame, Length) and an AutoRewind
 * flag to DrawObject, along with a virtual RenderFrame hook for subclasses. FirstFrame moves
 * CurrentFrame back to StartFrame and renders with tick 0. EndOfFrame reports when CurrentFrame
 * has gone past EndFrame. Only AutoRewind is appended to the base stream data.
 */
using System.IO;

namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// This object can present its objects in Animate forms.
    /// </summary>
    public class AnimateObject : DrawObject
    {
        #region Member Variables
        public bool AutoRewind;
        public int StartFrame;
        public int EndFrame;
        public int CurrentFrame;
        public int Length;

        #endregion

        #region Constructors & Destructors
        public AnimateObject()
        {
            AutoRewind = false;
            Length = 0;
            StartFrame = 0;
            EndFrame = 0;
            CurrentFrame = 0;
        }

        #endregion

        #region Public Functions
        /// <summary>
        /// This is empty here, so FirstFrame draws nothing unless a subclass overrides it.
        /// </summary>
        public virtual void RenderFrame(long Ticks)
        {
        }
        public override void LoadFromStream(Stream S)
        {
            BinaryReader R = new BinaryReader(S);
            // The base data is read before the flag, matching the order WriteToStream writes them
            // in.
            base.LoadFromStream(S);
            this.AutoRewind = R.ReadBoolean();
        }

        public override void WriteToStream(Stream S)
        {
            BinaryWriter w = new BinaryWriter(S);

            base.WriteToStream(S);
            w.Write((bool)this.AutoRewind);
        }

        public void FirstFrame()	// reset the frame and render again
        {
            this.CurrentFrame = this.StartFrame;
            this.RenderFrame(0);
        }

        public void Assign(AnimateObject Obj)
        {
            base.Assign((DrawObject)Obj);
            this.AutoRewind = Obj.AutoRewind;
            this.StartFrame = Obj.StartFrame;
            this.EndFrame = Obj.EndFrame;
            this.CurrentFrame = Obj.CurrentFrame;
        }

        public bool EndOfFrame()
        {
            // The range is inclusive: with StartFrame 0 and EndFrame 1, frames 0 and 1 are in
            // range and frame 2 reports the end.
            return (this.CurrentFrame > this.EndFrame);
        }

        #endregion Public Functions
    }
}
