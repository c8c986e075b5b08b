/*
 * Scales the owner's extent from StartFactor to EndFactor percent of OrigW/OrigH over effLength,
 * anchored by scaleType. StartFX applies the start percentage. ContinueFX interpolates the
 * percentage and sets exWidth and exHeight. For stCenterHorizontal only width changes, and for
 * stCenterVertical only height. It then shifts X/Y so the chosen edge or the centre stays fixed,
 * places the pivot at the centre, and returns true when the percentage equals EndFactor. Stream IO
 * adds three bytes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ezMELibrary.MEDClasses
{
	public class ScaleFX : FXObject
	{
		#region Class variables
		/// <summary>
		/// Percentages are held as bytes (0–255). The defaults grow from 1% to 100%.
		/// </summary>
		public byte StartFactor;
		public byte EndFactor;
		public ScaleTypes scaleType;

		private byte ScaleFactor;
		#endregion

		#region Accessor routines
		public byte StartScaleFactor
		{
			get { return StartFactor;}
			set {StartFactor = value;}
		}

		public byte EndScaleFactor
		{
			get {return EndFactor;}
			set {EndFactor = value;}
		}

		public ScaleTypes Direction
		{
			get { return scaleType;}
			set {scaleType = value;}
		}
		#endregion

		#region Constructors and Destructors
		public ScaleFX(SpriteObject Owner)
			:base(Owner)
		{
			effType							= FXType.ftScale;
			StartFactor						= 1;
			EndFactor						= 100;
			ScaleFactor						= 1;
			scaleType						= ScaleTypes.stCenter;
		}
		#endregion

		#region Class methods
		public override String ToString()
		{
			String s;

			if (StartFactor <= EndFactor)
				s = "Scale In";
			else
				s = "Scale Out";

			return s;
		}

		public void Assign(ScaleFX Value)
		{
			base.Assign(Value);
			
			StartFactor		= Value.StartFactor;
			EndFactor		= Value.EndFactor;
			scaleType		= Value.scaleType;
		}

		public override void StartFX()
		{
			base.StartFX();

            ScaleFactor = StartFactor;
			
			// OrigW and OrigH are the 100% baseline; OrigW 200 at factor 50 gives exWidth 100.
			if (scaleType != ScaleTypes.stCenterVertical)
				Owner.exWidth	= ((float)OrigW * ScaleFactor)/100;
			if (scaleType != ScaleTypes.stCenterHorizontal)
				Owner.exHeight	= ((float)OrigH * ScaleFactor)/100;

			Started = true;
		}

		public override bool ContinueFX(long ticks)
		{
			const bool retValue = false;

            base.ContinueFX(ticks);
			if (ticks < effStart)
				return false;

			if (!Started)
				StartFX();

			float n;
			if (ticks > effStart + effLength)
			{
				Done = true;
				n	 = 1.0f;
			}
			else
			{
				n		= ((float)ticks - (float)effStart)/(float)effLength;
			}

			// For 1→100 at n 0.5, this gives 50.5, which the byte cast truncates to 50. At n 1 it
			// is exactly EndFactor.
			byte s		= (byte)(StartFactor + n*((float)EndFactor - (float)StartFactor));
			float dx	= 0.0f;
			float dy	= 0.0f;

			if (scaleType != ScaleTypes.stCenterVertical)
			{
				Owner.exWidth = (s*OrigW/100.0f);
				// dx is half the size lost, so shifting X by it keeps the centre fixed.
				dx			  = (float)((float)OrigW - Owner.exWidth)/2.0f;
			}

			if (scaleType != ScaleTypes.stCenterHorizontal)
			{
				Owner.exHeight = (s*OrigH/100.0f);
				dy			  = (float)((float)OrigH - Owner.exHeight)/2.0f;
			}

			switch (scaleType)
			{
				case ScaleTypes.stCenter:
				{
					Owner.X	= OrigX + dx;
					Owner.Y = OrigY + dy;
				}break;

				// The left edge stays at OrigX; only vertical centring applies.
				case ScaleTypes.stLeft:
				{
					Owner.Y = OrigY + dy;
				}break;

				case ScaleTypes.stRight:
				{
					Owner.Y = OrigY + dy;
					// The right edge stays fixed. For OrigX 10, OrigW 200 and exWidth 100, X
					// becomes 110 and the right edge stays at 210.
					Owner.X	= OrigX - (Owner.exWidth - OrigW);
				}break;

				case ScaleTypes.stTop:
				{
					Owner.X	= OrigX + dx;
				}break;

				case ScaleTypes.stBottom:
				{
					Owner.X	= OrigX + dx;
					// The bottom edge stays fixed, by the same arithmetic as stRight.
					Owner.Y	= OrigY - (Owner.exHeight - OrigH);
				}break;

				case ScaleTypes.stCenterHorizontal:
				{
					// The height is untouched here, so dy is 0 and Y stays at OrigY.
					Owner.X = OrigX + dx;
					Owner.Y = OrigY + dy;
				}break;

				case ScaleTypes.stCenterVertical:
				{
					Owner.X = OrigX + dx;
					Owner.Y = OrigY + dy;
				}break;
			}

			// Both branches put the pivot at the centre of the scaled extent.
			if (s > 100)
			{
				Owner.CX = (Owner.exWidth/2);
				Owner.CY = (Owner.exHeight/2);
			}
			else
			{
				Owner.CX = (Owner.exWidth/2);
				Owner.CY = (Owner.exHeight/2);
			}

			// Exact byte match; reached once n is clamped to 1 past the end, or earlier if the
			// truncated value already equals EndFactor.
			if (s == EndFactor)
				return true;

            return retValue;
		}

		public override void LoadFromStream(Stream S)
		{
			BinaryReader R	= new BinaryReader(S);

            base.LoadFromStream(S);
			if (effType != FXType.ftScale)
				throw new Exception("Not a ScaleFX Object");

			// These bytes follow the base record in WriteToStream's order: start, end, type.
			StartFactor		= R.ReadByte();
			EndFactor		= R.ReadByte();
			scaleType		= (ScaleTypes)R.ReadByte();
		}

		public override void WriteToStream(Stream S)
		{
			BinaryWriter W	= new BinaryWriter(S);

			base.WriteToStream(S);

			W.Write(StartFactor);
			W.Write(EndFactor);
			W.Write((byte)scaleType);
		}
		#endregion
	}
}
