using System;

namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// ME3 drawing object options
    /// </summary>
    public class ObjectOptions
    {
        /// <summary>
        /// Opacity has no field of its own; it is the alpha channel of Color, so setting Color also
        /// changes Opacity.
        /// </summary>
        public byte Opacity
        {
            get { return Color.A; }
            // Rebuilds Color with the new alpha and keeps the current red, green and blue.
            set { Color = System.Drawing.Color.FromArgb(value, Color.R, Color.G, Color.B); }
        }
        public OutLineObj outline = new OutLineObj();
        public ShadowObj shadow = new ShadowObj();
        public bool shadowEnabled = false;
        public MyFont Font = new MyFont("MS Sans Sherif", 8.25f, System.Drawing.FontStyle.Regular);
        public float Width;
        public float Height;
        public System.Drawing.Color Color = System.Drawing.Color.Red;
        /// <summary>
        /// Gradient/Texture/Image options for coloring an object
        /// </summary>
        public FillEffect fill = new FillEffect();

        /// <summary>
        /// Creates new instance of object and sets default display values
        /// </summary>
        public ObjectOptions()
        {
            // Runs after the field initialisers, so this sets alpha 255 on the red default Color.
            Opacity = 255;
            shadow.Opacity = 127;
            shadow.Offset.X = 2;
            shadow.Offset.Y = 2;
            Width = 64;
            Height = 16;
        }

        /// <summary>
        /// Copy values of fields between two objects of this class or derived from this one.
        /// </summary>
        /// <param name="val">Object, which values are to be copied</param>
        public void Assign(ObjectOptions val)
        {
            // Color is assigned after Opacity, so the copied alpha ends up being the alpha of
            // val.Color.
            Opacity = val.Opacity;
            shadow.Assign(val.shadow);
            fill.Assign(val.fill);
            Font.Assign(val.Font);
            Color = val.Color;
            outline.Assign(val.outline);
            Width = val.Width;
            Height = val.Height;
            shadowEnabled = val.shadowEnabled;
        }

        /// <summary>
        /// Sets shadow offset and enables/disables shadow, when offset is zero
        /// </summary>
        /// <param name="X">Left shadow offset</param>
        /// <param name="Y">Top shadow offset</param>
        public void SetShadowOffset(int X, int Y)
        {
            // A zero offset only turns the shadow off and keeps the previous offset, so it comes
            // back when a non-zero offset is set.
            if (X == 0 && Y == 0) shadowEnabled = false;
            else
            {
                shadow.Offset.X = X;
                shadow.Offset.Y = Y;
                shadowEnabled = true;
            }
        }

        /// <summary>
        /// Returns shadow offset
        /// </summary>
        /// <returns>ME3 compatible shadow offset</returns>
        public System.Drawing.Point GetShadowOffset()
        {
            // A disabled shadow reports (0, 0) whatever offset is stored.
            if (shadowEnabled) return shadow.Offset;
            else return new System.Drawing.Point(0, 0);
        }
    }
}
