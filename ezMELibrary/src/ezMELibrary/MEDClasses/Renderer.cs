/*
 * Plays a movie one frame at a time through a state machine advanced by repeated RenderMedia
 * calls, after Initialize has sized the bitmaps and reset the clock. Each frame goes from Done to
 * InTransition to InPlay, and its final bitmap becomes the next frame's transition source.
 */
using System;

namespace ezMELibrary.MEDClasses
{
    public class Renderer
    {
        public PlayerObject.PlayerStates State = PlayerObject.PlayerStates.Idle;
        public float TargetFrameRate = 30.0f;
        public PlayerObject.FrameStates FrameState = PlayerObject.FrameStates.Done;
        public JBitmap DisplayImage = new JBitmap();
        public JBitmap PrevFrameImage = new JBitmap();
        public MovieObject movie = null;
        private long mmcounter = 0;

        public int StartFrame;
        public int EndFrame;
        private double MovieTime = 0;
        private long LastFrameTicks = -1;
        public int CurrFrame = 0;
        private bool PrevFrameImageInitialized = false;

        public void UpdateMovieTicks()
        {
            // MovieTime is in seconds, mmcounter in microseconds and MovieTicks in milliseconds.
            // At 30 fps the second call gives 33333 / 1000 = 33 ms, then the clock advances one
            // frame period.
            mmcounter = (long)Math.Round(MovieTime * (double)1000000);
            movie.MovieTicks = mmcounter / 1000;
            MovieTime = (double)MovieTime + 1f / TargetFrameRate;
        }
        public void UpdateMovieTicks(long counter)
        {
            // MovieTime is updated even when no movie is attached.
            MovieTime = counter / (double)1000;
            if (movie == null) return;
            movie.MovieTicks = counter;
        }
        public bool Initialize()
        {

            if (movie == null) return false;
            // Sized and blackened only once, so the first frame fades in from black and later
            // re-initializations keep the last shown image.
            if (!PrevFrameImageInitialized)
            {
                PrevFrameImage.SetWidthHeight(movie.GetWidth(), movie.GetHeight());
                PrevFrameImage.Clear(System.Drawing.Color.Black);
                PrevFrameImageInitialized = true;
            }
            DisplayImage.SetWidthHeight(movie.GetWidth(), movie.GetHeight());
            MovieTime = 0;
            UpdateMovieTicks();
            CurrFrame = 0;
            EndFrame = movie.FrameCount - 1;
            StartFrame = 0;
            movie.MovieTicks = 0;
            movie.MovieStartTicks = System.DateTime.Now.Ticks;
            CurrFrame = StartFrame;
            FrameState = PlayerObject.FrameStates.Done;
            State = PlayerObject.PlayerStates.Idle;
            // One frame period before the start: at 30 fps, 0 - 33 = -33.
            LastFrameTicks = movie.MovieTicks - (long)((float)1000 / (float)TargetFrameRate);
            return true;
        }

        public void Stop()
        {
            if (movie == null) return;
            // RenderMedia acts on this at its next call, restoring the frame's sprites and
            // returning to Idle.
            FrameState = PlayerObject.FrameStates.Stop;
        }
        public void RenderMedia()
        {
            if (movie == null) return;
            // Past the last frame the player stays Done until Initialize resets CurrFrame.
            if (CurrFrame >= movie.FrameCount)
            {
                State = PlayerObject.PlayerStates.Done;
                return;
            }
            FrameObject Frame = (FrameObject)movie.GetFrame(CurrFrame);
            bool DoneWaiting = false;

            switch (FrameState)
            {
                case PlayerObject.FrameStates.Stop:
                    State = PlayerObject.PlayerStates.Idle;
                    Frame.RestoreSpritesProperties();
                    PrevFrameImage.Assign(Frame.DisplayBitmap);
                    FrameState = PlayerObject.FrameStates.Done;
                    return;
                case PlayerObject.FrameStates.Done:
                    // Sprite properties are saved here so they can be restored when the frame ends
                    // or is stopped.
                    Frame.SaveSpritesProperties();
                    Frame.Init();
                    Frame.Play();
                    Frame.StartTransition(PrevFrameImage);
                    FrameState = PlayerObject.FrameStates.InTransition;
                    return;
                case PlayerObject.FrameStates.InTransition:
                    DoneWaiting = Frame.DoTransition(TargetFrameRate);
                    // During a transition the shown image comes from picshow, not the frame's own
                    // bitmap.
                    DisplayImage = movie.picshow.GetBitmap();
                    if (DoneWaiting)
                    {
                        Frame.SetFrameStart();
                        FrameState = PlayerObject.FrameStates.InPlay;
                    }
                    return;
                case PlayerObject.FrameStates.InPlay:
                    break;
                default:
                    return;
            }

            LastFrameTicks = movie.MovieTicks;
            DoneWaiting = Frame.Play();
            DisplayImage = Frame.DisplayBitmap;

            // On completion, the next call starts the following frame with this one's image as its
            // transition source.
            if (DoneWaiting)
            {
                Frame.RestoreSpritesProperties();
                CurrFrame++;
                PrevFrameImage.Assign(Frame.DisplayBitmap);
                FrameState = ezMELibrary.MEDClasses.PlayerObject.FrameStates.Done;
            }
        }
    }
}
