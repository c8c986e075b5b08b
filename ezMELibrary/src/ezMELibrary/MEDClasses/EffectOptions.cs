using System;

namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// ME3 animation effect settings
    /// </summary>
    public class EffectOptions
    {
        public ScaleFX scalein;
        public ScaleFX scaleout;
        public MoveInFX movein;
        public MoveOutFX moveout;
        public MoveToFX moveto;
        public FadeFX fadein;
        public FadeFX fadeout;
        public RotateFX rotate;
        public SparkleInFX sparklein;
        public CrollFX croll;
        /// <summary>
        /// General effect length
        /// </summary>
        public long Length = 1000;

        /// <summary>
        /// Creates new instance of object and sets default display values
        /// </summary>
        public EffectOptions()
        {
            // Each effect is built with null; these are template settings and not attached to any
            // object.
            scalein = new ScaleFX(null);
            scaleout = new ScaleFX(null);
            // Scale-out is reversed here, running its factor from 100 down to 0.
            scaleout.StartFactor = 100;
            scaleout.EndFactor = 0;
            movein = new MoveInFX(null);
            moveout = new MoveOutFX(null);
            moveto = new MoveToFX(null);
            fadein = new FadeFX(null);
            fadeout = new FadeFX(null);
            // Fade-out is reversed here as well, going from fully opaque 255 down to 0.
            fadeout.StartOpacity = 255;
            fadeout.EndOpacity = 0;
            rotate = new RotateFX(null);
            sparklein = new SparkleInFX(null);
            croll = new CrollFX(null);
        }

        /// <summary>
        /// Copy values of fields between two objects of this class or derived from this one.
        /// </summary>
        /// <param name="val">Object, which values are to be copied</param>
        public void Assign(EffectOptions val)
        {
            // Copies values into the existing effect objects through their own Assign, so
            // references held elsewhere stay valid.
            Length = val.Length;
            scalein.Assign(val.scalein);
            scaleout.Assign(val.scaleout);
            movein.Assign(val.movein);
            moveout.Assign(val.moveout);
            moveto.Assign(val.moveto);
            fadein.Assign(val.fadein);
            fadeout.Assign(val.fadeout);
            rotate.Assign(val.rotate);
            sparklein.Assign(val.sparklein);
            croll.Assign(val.croll);
        }
    }
}
