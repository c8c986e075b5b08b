using System.Drawing;

namespace GalraNo.Video
{
    /// <summary>
    /// One row of the VideoContent table: a video file in the library with its frame size,
    /// duration (seconds), file size (bytes) and a 64x48 thumbnail.
    /// </summary>
    public class VideoContent
    {
        public int ID;
        public string Name;
        public string Description;
        public string LastModified;
        public string VideoPath;
        public Size DisplaySize;
        public int Duration;
        public long VideoSize;
        public Image Image;
    }
}
