/*
 * Fades the owner's work bitmap linearly from startOpacity to endOpacity over effLength ticks.
 * Before effStart it holds the start opacity once started. After that, each ContinueFX call
 * rebuilds WorkBitmap from the draw object's bitmap and applies the interpolated opacity. Once
 * past the end it sets Done, and later calls return at once. ContinueFX returns false on every
 * path, so completion shows only through Done.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ezMELibrary.MEDClasses
{
	public class FadeFX : FXObject
	{
		#region Class variables
		public byte startOpacity,endOpacity;
		#endregion

		#region Accessor routines
		public byte StartOpacity 
		{
			get 
			{
				return startOpacity;
			}
			set 
			{
				startOpacity = value;
			}
		}

		public byte EndOpacity
		{
			get 
			{
				return endOpacity;
			}
			set 
			{
				endOpacity = value;
			}
		}
		#endregion

		#region Constructors and Destructors
		public FadeFX(SpriteObject Owner)
			:base(Owner)
		{
			effType						= FXType.ftFade;
			startOpacity				= 0;
			endOpacity					= 255;
		}
		#endregion

		#region Class methods
		public override String ToString()
		{
			String s;

			// Equal start and end opacities count as "Fade In".
			if (endOpacity >= startOpacity)
				s = "Fade In";
			else
				s = "Fade Out";

			return s;
		}

		public override void LoadFromStream(Stream S)
		{
			// The reader is made before the base load but wraps the same stream, so it continues
			// after the base record.
			BinaryReader R				= new BinaryReader(S);

            base.LoadFromStream(S);
			if (effType != FXType.ftFade)
				throw new Exception("Not a FadeFX Object");

			startOpacity				= R.ReadByte();
			endOpacity					= R.ReadByte();
		}

		public override void WriteToStream(Stream S)
		{
			BinaryWriter W				= new BinaryWriter(S);

			base.WriteToStream(S);

			W.Write(startOpacity);
			W.Write(endOpacity);
		}
		
		public override void StartFX()
		{
			base.StartFX();

            Started = true;
			Done						= false;

			Owner.WorkBitmap.SetOpacity(startOpacity);
		}

		public override bool ContinueFX(long ticks)
		{
			if (this.Done)
				return false;

            base.ContinueFX(ticks);
			if (ticks < effStart)
			{
                if (Started)
                    Owner.WorkBitmap.SetOpacity(startOpacity);
				return false;
			}

			// time = m/n
			float n = effLength;
			float m;

			// Past the end, the fraction is clamped to 1 so the last opacity is exactly
			// endOpacity.
			if (ticks > effStart + effLength)
			{
				m = 1.0f;
				Done = true;
			}
			else
			{
				// For effStart 100, effLength 50 and ticks 125, m = 0.5.
				m = ((float)ticks - (float)effStart)/n;
			}


			if (!Started)
				StartFX();
		
			// A fresh copy of the source is made each tick, so opacity does not build up across
			// frames.
			Owner.WorkBitmap = new JBitmap(Owner.DrawObj.GetBitmap().bitmap);
			if (Owner.WorkBitmap.GetBitmap() == null) //Can't get WorkBitmap
				return false;

			// For 0→255 at m 0.5, this gives 127.5, which the cast truncates to 127. Fading 255→0
			// at m 0.5 also gives 127.
			byte o = (byte)(startOpacity + m*(endOpacity-startOpacity));
			Owner.WorkBitmap.SetOpacity(o);

            return false;
		}

		public void Assign(FadeFX Value)
		{
			base.Assign(Value);

			startOpacity = Value.startOpacity;
			endOpacity	 = Value.endOpacity;
		}
		#endregion
	}
}
