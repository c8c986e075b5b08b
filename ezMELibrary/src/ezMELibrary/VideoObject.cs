/*
 * Wraps a MyBitmaps frame set as an animated drawing object and picks which frame to show from
 * elapsed time. RenderFrame turns ticks into a frame index, and SetFrameIndex clamps that index,
 * moves MyBm to it and takes its bitmap. WriteToStream and LoadFromStream must stay in step: base
 * data first, then the start and end frames, then MyBm's own data.
 */
using System;
using System.Windows.Forms;

namespace ezMELibrary
{
	namespace MEDClasses
	{

		public  class VideoObject:AnimateObject
		{
			
            
			public double Duration =0;
			

			public double frameTime =0;
			public long DurationTicks = 0;
			public long tStart = 0;
			public long tEnd = 0;
			public long tCurr = 0;
			public double AvgTimePerFrame = 0;

            public MyBitmaps MyBm = null;

			public VideoObject(string FileName)
			{
                m_Type = DrawObjectType.dtAvi;
                Name = "";

			}
            public VideoObject()
            {
                m_Type = DrawObjectType.dtAvi;
                Name = "";
            }

            /// <summary>
            /// A video of the frames ImportVideo converted, from its first frame to its last.
            /// </summary>
            public VideoObject(MyBitmaps bm) : this()
            {
                SetWidth(bm.GetWidth());
                SetHeight(bm.GetHeight());
                MyBm = bm;
                Duration = bm.Duration;
                frameTime = bm.FrameTime;
                StartFrame = 0;
                EndFrame = bm.FrameCount - 1;
                SetFrameIndex(0);
            }
			

			/// <summary>
			/// An index at or past FrameCount becomes the last frame, so with 10 frames an index of
			/// 12 shows frame 9. An empty set clamps to -1, which the negative check then rejects,
			/// leaving everything unchanged.
			/// </summary>
			public void  SetFrameIndex(int Index)
			{
				if (!(Index<MyBm.FrameCount))
				{
					Index = MyBm.FrameCount-1;
				}
				
				if (Index<0)
				{
					return;
				}

                MyBm.SetFrameIndex(Index);
				CurrentFrame = Index;
                bitmap = MyBm.GetBitmap();

			}
			

            public override void RenderFrame(long ticks)
            {


                // A tick count of 0 counts as a restart: the times reset and frame 0 is shown.
                if (ticks == 0)
                {
                    tCurr = 0;
                    tStart = 0;
                    SetFrameIndex(0);
                }
                else
                {
                    // Once play has passed EndFrame, it stops unless AutoRewind sends it back to
                    // StartFrame.
                    if  (CurrentFrame>EndFrame)
                    {
                        if (AutoRewind)  CurrentFrame = StartFrame; else return;
                    }

                    AvgTimePerFrame = frameTime * 1000;

                    tCurr = ticks;

                    // Frames are picked by elapsed time, not counted. For example, frameTime 0.04 s
                    // gives 40 ticks (ms) per frame, so ticks 100 gives 2.5, which Math.Round
                    // rounds to even, giving frame 2.
                    int NextFrameIndex = (int)System.Math.Round((tCurr / AvgTimePerFrame));

                    // Wraps past the last frame back to frame 0; an empty clip has nothing to wrap.
                    if (AutoRewind && MyBm.FrameCount > 0)	NextFrameIndex = (NextFrameIndex % MyBm.FrameCount);

                    // SetFrameIndex runs only when the computed frame differs, so an unchanged
                    // frame keeps its bitmap.
                    if (CurrentFrame!=NextFrameIndex) SetFrameIndex(NextFrameIndex);
                }

            }




            public override void WriteToStream(System.IO.Stream S)
            {
                base.WriteToStream(S);

                // The frame bounds go straight after the base data, in the order LoadFromStream
                // reads them.
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(S);

                bw.Write(StartFrame);
                bw.Write(EndFrame);

                MyBm.WriteToStream(S);
   
            }


        


            public override void LoadFromStream(System.IO.Stream S)
			{
				base.LoadFromStream(S);



				System.IO.BinaryReader br = new System.IO.BinaryReader(S);

				StartFrame = br.ReadInt32();
				EndFrame = br.ReadInt32();
                // MyBitmaps reads its own data from the same stream position, and the timing
                // fields are then copied from it.
                MyBm = new MyBitmaps(S);

				

				frameTime = MyBm.FrameTime;
                Duration = MyBm.Duration;

                MyBm.SetFrameIndex(0);
            }




            
        }
	}
}
