/*
 * Crawl effect: it slides a source window across the owner's drawing bitmap and copies that window
 * into the owner's work bitmap on each tick. StartFX puts the window one crawl width left of the
 * image, sizes and clears the work bitmap, sets the crawl end point and shrinks the owner's extent
 * to the window size. ContinueFX starts the effect itself if needed, waits until effStart, redraws
 * and moves the window Step pixels per call, and returns true when the position counter equals
 * EndX. Stream IO adds five Int32 values after the base record.
 */
using System;
using System.IO;
using System.Drawing;

namespace ezMELibrary.MEDClasses
{
	public class CrollFX : FXObject
	{
		#region Class variables
		public int CrollWidth
		{
			get {return this.crollWidth;}
			set {crollWidth = value;}
		}
		
		public int CrollHeight
		{
			get {return this.crollHeight;}
			set {crollHeight = value;}
		}
		
		public int Xpos
		{
			// EndX is a float, so it is rounded here; for example, 12.6 reads as 13.
			get { return (int)Math.Round(EndX); }
			set { EndX = value;}
		}

		public int Step
		{
			get { return step; }
			set { step = value; }
		}

		public int Ypos
		{
			get { return (int)Math.Round(EndY); }
			set { EndY = value;}
		}

		Rectangle dr;
		Rectangle sr;

		private int StartX = 0;
		private int StartY = 0;
		private float EndX   = 0.0f;
		private float EndY   = 0.0f;
		private int crollWidth = 0;
		private int crollHeight = 0;
		public int step = 1;
		#endregion

		#region Constructors and Destructors
		public CrollFX(SpriteObject Owner)
			:base(Owner)
		{
			effType		= FXType.ftCroll;
			// With no owner, the crawl size stays 0 until it is set by hand or loaded.
			if (Owner != null)
			{
				CrollWidth	= (int)Math.Round(Owner.exWidth);
				CrollHeight	= (int)Math.Round(Owner.exHeight);
			}
		}
		#endregion

		#region Class methods
		public void Assign(CrollFX Value)
		{
			base.Assign(Value);
			EndX = Value.EndX;
			EndY = Value.EndY;
			CrollWidth = Value.CrollWidth;
			CrollHeight = Value.CrollHeight;
			Step = Value.Step;
		}

		public override String ToString()
		{
			return "Crawl";
		}

		public override void StartFX()
		{
			base.StartFX();

			// The window starts wholly left of the image, so the first frame copies nothing and
			// content enters as the window moves right.
			StartX = -CrollWidth;
			
			sr = new Rectangle(StartX,0,CrollWidth,CrollHeight);
			dr = new Rectangle(0,0,crollWidth,crollHeight);

			Owner.WorkBitmap.SetWidthHeight(CrollWidth,CrollHeight);
			Owner.WorkBitmap.Clear(Color.Transparent);

			// This must run before the next line overwrites exWidth. For exWidth 300 and
			// CrollWidth 100, EndX is 400, so the window travels 500 pixels from -100. Any Xpos
			// set earlier is replaced.
			EndX = Owner.exWidth + CrollWidth;
			Owner.exWidth = CrollWidth;
			Owner.exHeight = crollHeight;

			Started = true;
		}

		public void AdjustDuration(float targetFrameRate)
		{
			// For example, CrollWidth 100, Owner.Width 300, rate 25 and Step 2 give 400/25/2 = 8.
			// With Step 0, the effect fills the rest of the owning frame after effStart.
			if (Step != 0)     Duration = ((float)CrollWidth + (float)Owner.Width)/targetFrameRate/Step;
			else			   Duration = Owner.OwnerFrame().Duration - effStart;
		}

		public override bool ContinueFX(long ticks)
		{
			const bool retValue = false;

			if (!Started)
				StartFX();

			if (ticks < effStart)
				return false;

			// Clearing first stops transparent areas from keeping the previous frame's pixels.
			Owner.WorkBitmap.Clear(Color.Transparent);
			
			Owner.DrawObj.GetBitmap().DrawTo(
				Owner.WorkBitmap,
				dr,
				sr
				);

			// StartX tracks the window position for the end test, and sr.X moves the rectangle
			// actually copied.
			StartX += Step;
			sr.X   += Step;

			// This is exact equality. From -100 to 400 with Step 5, it holds after 100 calls.
			if (StartX == EndX)
				return true;

		    return retValue;
		}
		#endregion

		#region File IO
		public override void LoadFromStream(Stream S)
		{
            base.LoadFromStream(S);
			if (effType != FXType.ftCroll)
				throw new Exception("Not a CrollFX Object");

			BinaryReader R	= new BinaryReader(S);

			// The read order must match WriteToStream: EndX, EndY, width, height, step, each an
			// Int32 following the base data.
			EndX			= R.ReadInt32();
			EndY			= R.ReadInt32();
			CrollWidth		= R.ReadInt32();
			CrollHeight		= R.ReadInt32();
			Step			= R.ReadInt32();
		}

		public override void WriteToStream(Stream S)
		{
            base.WriteToStream(S);
			BinaryWriter W	= new BinaryWriter(S);

			// The float end point is truncated to a whole number when written.
			W.Write((Int32)EndX);
			W.Write((Int32)EndY);
			W.Write(CrollWidth);
			W.Write(CrollHeight);
			W.Write(Step);
		}
		#endregion
	}
}
