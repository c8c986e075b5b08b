/*
 * Rotates the owner from startAngle to endAngle over effLength. For most types it sets the owner's
 * Angle about a pivot chosen by rotationType. For rtHorizontal and rtVertical it instead squeezes
 * width or height by the cosine of the angle, keeping the image centred. StartFX records the
 * original angle, position and extent and sets the pivot. ContinueFX interpolates the angle,
 * applies it and recomputes the pivot each tick, because the extent may change. It returns true
 * when CurrentAngle equals endAngle.
 */
using System;

namespace ezMELibrary.MEDClasses
{
	public class RotateFX : FXObject
	{
		#region Class variables
		public float startAngle;
		public float endAngle;
		public RotationTypes rotationType;
		
		/// <summary>
		/// This is the pivot in the owner's local coordinates, taken from its current extent.
		/// </summary>
		private float cx,cy;
		private float CurrentAngle;
		private float OriginalAngle;
		#endregion

		#region Accessor routines
		private float StartAngle
		{
			get {return startAngle;}
			set
			{
				startAngle = value;
			}
		}

		private float EndAngle
		{
			get {return endAngle;}
			set
			{
				endAngle = value;
			}
		}

		/// <summary>
		/// Setting 90 makes the rotation 0→90; the getter returns the span, end minus start.
		/// </summary>
		public float RotationAngle
		{
			get {return EndAngle - StartAngle;}
			set
			{
				StartAngle = 0.0f;
				EndAngle   = value;
			}
		}

		public RotationTypes RotationType
		{
			get {return rotationType;}
			set {rotationType = value;}
		}
		#endregion

		#region Constructors and Destructors
		public RotateFX(SpriteObject Owner)
			:base(Owner)
		{
			effType			= FXType.ftRotate;
			startAngle		= 0.0f;
			endAngle		= 360.0f;
			if (Owner != null)
			{
				// Rotation is added to this base angle. StartFX reads it again from the owner.
				OriginalAngle = Owner.Angle;
			}
			
			CurrentAngle	= startAngle;
			rotationType  = RotationTypes.rtCenter;
		}
		#endregion

		public override String ToString()
		{
			String s = "Rotate";
			return s;
		}

		public void Assign(RotateFX Value)
		{
			base.Assign(Value);
			
			startAngle		= Value.startAngle;
			endAngle		= Value.endAngle;
			// Only the settings and pivot are copied; CurrentAngle and OriginalAngle are set again
			// in StartFX.
			cx				= Value.cx;
			cy				= Value.cy;
			rotationType	= Value.rotationType;
		}

		/// <summary>
		/// For w 200 and h 100, rtCenter gives (100,50) and rtBottomRight gives (200,100). A type
		/// not listed leaves cx and cy unchanged.
		/// </summary>
		private void UpdateRotateCenterPoint()
		{
			float w		= Owner.exWidth;
			float h		= Owner.exHeight;


			switch(rotationType)
			{
				case RotationTypes.rtCenter:
				case RotationTypes.rtHorizontal:
				case RotationTypes.rtVertical:
				{
					cx		= w/2;
					cy		= h/2;
				}break;

				case RotationTypes.rtLeft:
				{
					cx		= 0;
					cy		= h/2;
				}break;

				case RotationTypes.rtRight:
				{
					cx		= w;
					cy		= h/2;
				}break;

				case RotationTypes.rtTop:
				{
					cx		= w/2;
					cy		= 0;
				}break;

				case RotationTypes.rtBottom:
				{
					cx		= w/2;
					cy		= h;
				}break;

				case RotationTypes.rtTopLeft:
				{
					cx		= 0;
					cy		= 0;
				}break;

				case RotationTypes.rtTopRight:
				{
					cx		= w;
					cy		= 0;
				}break;

				case RotationTypes.rtBottomLeft:
				{
					cx		= 0;
					cy		= h;
				}break;

				case RotationTypes.rtBottomRight:
				{
					cx		= w;
					cy		= h;
				}break;

			}
		}


		public override void StartFX()
		{
			base.StartFX();

			OriginalAngle = Owner.Angle;
			CurrentAngle  = startAngle;

            // These are the baseline position and extent that the squeeze types scale from and
            // re-centre against.
            OrigX = Owner.X;
            OrigY = Owner.Y;
            OrigW = Owner.exWidth;
            OrigH = Owner.exHeight;

			UpdateRotateCenterPoint();
			Owner.CX				= cx;
			Owner.CY				= cy;

			// The squeeze types leave Angle unchanged and only alter width or height.
			if ((rotationType != RotationTypes.rtVertical) && (rotationType != RotationTypes.rtHorizontal))
				Owner.Angle = CurrentAngle + OriginalAngle;
		
			Started = true;
			Done	= false;
		}

		public override bool ContinueFX(long ticks)
		{
			float n;
			float dx = 0; 
			float dy = 0;
			base.ContinueFX(ticks);
			if (ticks < effStart)
				return false;

			if (!Started)
				StartFX();

			// Done needs both the time to be past and the full span to be reached; otherwise n
			// comes from the ticks and may exceed 1.
			if ((ticks > effStart + effLength) && (Math.Abs(CurrentAngle) >= Math.Abs(RotationAngle)))
			{
				Done = true;
				n	 = 1.0f;
			}
			else
			{
				n		= ((float)ticks - (float)effStart)/(float)effLength;	
			}

			// For 0→360 with effStart 0, effLength 100 and ticks 150, n is 1.5 and this gives 540,
			// which the next test clamps to 360.
			CurrentAngle	= startAngle + n*((float)endAngle - startAngle); 
			if (Math.Abs(CurrentAngle - startAngle) > Math.Abs(RotationAngle))
				CurrentAngle = endAngle;

			double cos,sin;
			switch(rotationType)
			{
				case RotationTypes.rtHorizontal:
				{
					// Degrees are converted to radians. At 60° the cosine is 0.5, so OrigW 200
					// becomes 100 and dx 50 keeps the centre in place.
					cos = Math.Cos(CurrentAngle/360.0f * 2 * Math.PI);
					Owner.exWidth = (float)Math.Abs(cos)*OrigW;
					dx			  = (float)(OrigW - Owner.exWidth)/2.0f;
					Owner.X		  = OrigX + dx;
				}break;

				case RotationTypes.rtVertical:
				{
					// sin(a+90°) equals cos a, so height shrinks by the same factor as width does
					// for horizontal.
					sin = Math.Sin((CurrentAngle+90)/360.0f * 2 * Math.PI);
					Owner.exHeight = (float)Math.Abs(sin)*OrigH;
					dy			  = (float)(OrigH - Owner.exHeight)/2.0f;
					Owner.Y		  = OrigY + dy;
				}break;

				default:
				{
					Owner.Angle = CurrentAngle + OriginalAngle;
				}break;
			}

			// The extent may have just changed, so the pivot is recomputed from it.
			UpdateRotateCenterPoint();
			Owner.CX			= cx;
			Owner.CY			= cy;

 			if (CurrentAngle == endAngle)
			{
				return true;
			}

            return false;
		}

		#region File IO
		public override void LoadFromStream(System.IO.Stream S)
		{		
			System.IO.BinaryReader R			= new System.IO.BinaryReader(S);

            base.LoadFromStream(S);
			if (effType != FXType.ftRotate)
				throw new Exception("Not a RotateFX Object");

			// Angles are stored as Int32 and the writer truncates them, so fractional degrees are
			// not kept.
			startAngle			= R.ReadInt32();
			endAngle			= R.ReadInt32();
			rotationType	    = (RotationTypes)R.ReadByte();
		}

		public override void WriteToStream(System.IO.Stream S)
		{
			System.IO.BinaryWriter W			= new System.IO.BinaryWriter(S);

			base.WriteToStream(S);

			W.Write((Int32)startAngle);
			W.Write((Int32)endAngle);
			W.Write((byte)rotationType);
		}
		#endregion
	}
}
