/*
 * Reveals the owner's drawing bitmap in 64 interleaved pixel sets, shown in random order. StartFX
 * shuffles the numbers 0–63. Each number picks a column offset (value/8) and a row offset
 * (value%8) inside a repeating 8×8 grid. Each ContinueFX call after effStart clears the work
 * bitmap and copies the pixels of the first k sets, where k is the elapsed share times 64,
 * rounded. It returns false on every path and sets Done once past the end. No extra stream data is
 * written.
 */
using System;
using System.Drawing;

namespace ezMELibrary.MEDClasses
{
	public class SparkleInFX : FXObject
	{
		/// <summary>
		/// This is a permutation of 0–63 that sets the order in which pixel sets appear.
		/// </summary>
		private int[] DrawPointArray = new int[64];
		private int laststep = 0;

		private int BlockWidth	= 0;
		private int BlockHeight	= 0;

		#region Constructors
		public SparkleInFX(SpriteObject Owner)
			:base(Owner)
		{
			effType		= FXType.ftSparkleIn;
		}
		#endregion

		#region Public method
		public void Assign(SparkleInFX Value)
		{
			base.Assign(Value);
		}

		public override String ToString()
		{
			return "Sparkle In";
		}

		public override void StartFX()
		{
			Random r = new Random();
            base.StartFX();

			// The grid covers the draw object's size, with the dimensions truncated to whole
			// pixels.
			BlockWidth	 = (int)Owner.DrawObj.Width;
			BlockHeight	 = (int)Owner.DrawObj.Height;
			laststep		= 0;

			for (int x=0;x<64;x++)
				DrawPointArray[x] = x;
			
			for (int x=0;x<64;x++)
			{
				// Swapping keeps the array a permutation; a draw where y equals z swaps nothing
				// and is skipped.
				int y = r.Next()%64;
				int z = r.Next()%64;
				if (y==z)
					continue;
			
				int temp       = DrawPointArray[y];
				DrawPointArray[y] = DrawPointArray[z];
				DrawPointArray[z] = temp;
			}

			Owner.WorkBitmap.Clear(Color.Transparent);

			Started = true;
		}

		public override bool ContinueFX(long ticks)
		{
			bool retValue = false;
			if (ticks < effStart)
			{
                // Before the start time, an already-started effect keeps the work bitmap blank.
                if (Started)
                    Owner.WorkBitmap.Clear(Color.Transparent);
				return false;
			}
			else
			{
				float tmpDelay;
				if (ticks > (effStart+effLength))
				{
					Done = true;
					tmpDelay = 1.0f;
				}
				else
				{
					tmpDelay = ((float)ticks-(float)effStart)/effLength;
				}

				if (!Started)
					StartFX();

				// A share of 0.25 shows 16 sets; 1.0 shows all 64, which is the full image.
				int drawPoint = (int)(Math.Round((tmpDelay*64.0f)));
				
				if( (Owner.DrawObj.GetBitmap() != null) && 
					(Owner.DrawObj.Width>0) && 
					(Owner.DrawObj.Height>0))
				{
					Owner.WorkBitmap.Clear(Color.Transparent);
					for (int x=0;x<drawPoint;x++)
					{
						// The value 21 gives column offset 2 and row offset 5, so pixels (2,5),
						// (10,5), (2,13) and so on are copied.
						int divPoint	 = (int)(DrawPointArray[x]/(8)); //0 to 7
						int modPoint	 = (int)(DrawPointArray[x]%(8));

						for (int xw = 0;(xw+divPoint<BlockWidth);xw+=8)
						{
							for (int yh = 0;(yh+modPoint<BlockHeight);yh+=8)
							{
                                // Any exception from the pixel copy is caught and that pixel is
                                // skipped.
                                try
                                {
                                    Owner.WorkBitmap.bitmap.SetPixel((int)(xw + divPoint), yh + modPoint, Owner.DrawObj.GetBitmap().bitmap.GetPixel((int)(xw + divPoint), yh + modPoint));
                                }
                                catch (Exception)
                                {
                                }
							}
						}
					}
				}
				laststep = drawPoint;
			}

			return retValue;
		}

		#endregion

		#region File IO
		public override void LoadFromStream(System.IO.Stream S)
		{
            base.LoadFromStream(S);

			if (effType != FXType.ftSparkleIn)
				throw new Exception("Not a SparkleInFX Object");
		}

		/// <summary>
		/// Only base data is written; LoadFromStream reads nothing extra either.
		/// </summary>
		public override void WriteToStream(System.IO.Stream S)
		{
			base.WriteToStream(S);
		}
		#endregion
	}
}
