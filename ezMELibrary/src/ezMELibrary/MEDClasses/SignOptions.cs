using System;

namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// Size, colour configuration and playback frame rate of the sign the movie is made for
    /// </summary>
    public class SignOptions
    {
        /// <summary>
        /// Defaults match the XML template of ProgramOptions: 128x48, RGB, 30 frames per second.
        /// </summary>
        public int Width = 128;
        public int Height = 48;
        public PixelConfig SignType = PixelConfig.RGB;
        public FrameRates FrameRate = FrameRates.fps30;

        public SignOptions()
        {
        }

        /// <summary>
        /// Frames per second of FrameRate; the callers take 1000 / rate as the tick length in
        /// milliseconds.
        /// </summary>
        public float PlayBackFrameRate
        {
            get
            {
                switch (FrameRate)
                {
                    case FrameRates.fps60:
                        return 60f;
                    case FrameRates.fps25:
                        return 25f;
                    case FrameRates.fps50:
                        return 50f;
                    default:
                        return 30f;
                }
            }
        }

        /// <summary>
        /// Copy values of fields between two objects of this class.
        /// </summary>
        public void Assign(SignOptions val)
        {
            Width = val.Width;
            Height = val.Height;
            SignType = val.SignType;
            FrameRate = val.FrameRate;
        }
    }
}
