/*
 * Moves the owner in a straight line to the target EndX/EndY. StartFX records the owner's position
 * at that moment. ContinueFX interpolates by the share of effLength elapsed since effStart,
 * clamping the share to 1 and setting Done once past the end. It returns true when the owner
 * reaches the target or the share hits 1. Stream IO stores the target as two Int32 values.
 */
using System;

namespace ezMELibrary.MEDClasses
{
	public class MoveToFX : FXObject
	{
		#region Class variables
		public int Xpos
		{
			get { return (int)Math.Round(EndX); }
			set { EndX = value;}
		}
		
		public int Ypos
		{
			get { return (int)Math.Round(EndY); }
			set { EndY = value;}
		}

		private float StartX = 0.0f;
		private float StartY = 0.0f;
		private float EndX   = 0.0f;
		private float EndY   = 0.0f;
		#endregion

		#region Constructors and Destructors
		public MoveToFX(SpriteObject Owner)
			:base(Owner)
		{
			effType		= FXType.ftMoveTo;
		}
		#endregion

		#region Class methods
		public void Assign(MoveToFX Value)
		{
			base.Assign(Value);
			EndX = Value.EndX;
			EndY = Value.EndY;
		}

		public override String ToString()
		{
			return "Move To";
		}

		public override void StartFX()
		{
			base.StartFX();

			// The start is taken when the effect begins, not at construction, so the move starts
			// wherever earlier effects left the owner.
			StartX = Owner.X;
			StartY = Owner.Y;

			Started = true;
		}

		public override bool ContinueFX(long ticks)
		{
			const bool retValue = false;

			if (ticks < effStart)
				return false;

			float n;
			if (ticks > effStart + effLength)
			{
				Done = true;
				n = 1.0f;
			}
			else
			{
				// For effStart 0, effLength 200 and ticks 50, n = 0.25. From (0,0) to (100,40),
				// the owner is then placed at (25,10).
				n = ((float)ticks - (float)effStart)/(float)effLength;
			}

			if (!Started)
				StartFX();

			Owner.X = (float)StartX + (EndX - StartX)*n;
			Owner.Y = (float)StartY + (EndY - StartY)*n;

			// && binds tighter than ||, so reaching both coordinates or a full share each ends the
			// effect. A tick exactly at the end gives n 1 here too.
			if ((Owner.X == EndX) && (Owner.Y == EndY) || (n == 1.0f))
                return true;

		    return retValue;
		}
		#endregion

		#region File IO
		public override void LoadFromStream(System.IO.Stream S)
		{
            base.LoadFromStream(S);
			if (effType != FXType.ftMoveTo)
				throw new Exception("Not a DisappearMoveFX Object");

			System.IO.BinaryReader R	= new System.IO.BinaryReader(S);

			// These two Int32 values follow the base record, in the order WriteToStream writes
			// them.
			EndX						= R.ReadInt32();
			EndY						= R.ReadInt32();
		}

		public override void WriteToStream(System.IO.Stream S)
		{
            base.WriteToStream(S);
			System.IO.BinaryWriter W	= new System.IO.BinaryWriter(S);

			W.Write((Int32)EndX);
			W.Write((Int32)EndY);
		}
		#endregion
	}
}
