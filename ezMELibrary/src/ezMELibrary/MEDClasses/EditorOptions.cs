using System;

namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// General editor display options
    /// </summary>
    public class EditorOptions
    {
        /// <summary>
        /// Default zoom factor is 1; Pixelated, grid and snap settings start at the values below.
        /// </summary>
        public int Zoom = 1;
        public bool Pixelated = true;
        public bool ShowGrid = false;
        public int GridX = 4;
        public int GridY = 4;
        public bool SnapToGridOnMove = false;
        public bool SnapToGridOnResize = false;

        /// <summary>
        /// Kept with the display options, so it is copied by Assign along with them.
        /// </summary>
        public bool FileChanged = false;
        // ImportResize for images smaller than canvas
        public ResizeOption ImportResizeIfSmaller = ResizeOption.OriginalSize;
        // ImportResize for images bigger than canvas
        public ResizeOption ImportResizeIfBigger = ResizeOption.Zoom;
        // TextFormat for new text objects;
        public TokenFormat DefaultTokenFormat = TokenFormat.Text;

        /// <summary>
        /// Copied by Assign like the other fields; defaults to false.
        /// </summary>
        public bool DynamicContent = false;

        /// <summary>
        /// Creates new instance of object and sets default display values
        /// </summary>
        public EditorOptions()
        {
        }

        /// <summary>
        /// Copy values of fields between two objects of this class or derived from this one.
        /// </summary>
        /// <param name="val">Object, which values are to be copied</param>
        public void Assign(EditorOptions val)
        {
            // Assign copies every field, FileChanged included, so the target also takes on the
            // source's unsaved-changes flag.
            Zoom = val.Zoom;
            Pixelated = val.Pixelated;
            ShowGrid = val.ShowGrid;
            GridX = val.GridX;
            GridY = val.GridY;
            SnapToGridOnMove = val.SnapToGridOnMove;
            SnapToGridOnResize = val.SnapToGridOnResize;
            FileChanged = val.FileChanged;
            ImportResizeIfSmaller = val.ImportResizeIfSmaller;
            ImportResizeIfBigger = val.ImportResizeIfBigger;
            DefaultTokenFormat = val.DefaultTokenFormat;
            DynamicContent = val.DynamicContent;
        }
    }
}
