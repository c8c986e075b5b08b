/*
 * Holds the player's state enums and a movie reference whose setter resets the playback range to
 * span the assigned movie's frames.
 */
namespace ezMELibrary.MEDClasses
{
    public class PlayerObject
    {

        #region ENUMS
        public enum PlayerCommands { None, Stop, Start, Pause }
        public enum PlayerStates { Idle, Playing, Paused, Error, Done }
        public enum FrameStates { InTransition = 1, InPlay, Done, Stop };

        #endregion

        public int StartFrame;
        public int EndFrame;

        public PixelConfig pixelConfig = PixelConfig.RGB;

        private MovieObject playerMovie = null;
        public MovieObject PlayerMovie
        {
            get { return playerMovie; }
            set
            {
                playerMovie = value;
                if (value != null)
                {
                    StartFrame = 0;
                    // A null movie leaves the old range in place; a 10-frame movie gives 0 to 9,
                    // and an empty one gives EndFrame -1.
                    EndFrame = value.FrameCount - 1;

                }
            }
        }

    }

}
