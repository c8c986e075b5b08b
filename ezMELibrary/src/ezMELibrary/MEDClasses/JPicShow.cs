/*
 * Renders one frame of a two-picture transition. Background and foreground pictures are copied
 * into work bitmaps of one fixed size, and UpdateMedia draws the output bitmap from them at a
 * progress between 0 and 100. Progress 100 shows the foreground alone, code 0 shows the background
 * alone, and any other code hands both pictures to the transition engine.
 */
using System;
using System.Drawing;
namespace ezMELibrary.MEDClasses
{
	public class JPicShow
	{
		private float m_Progress = 0;
		private JBitmap m_imgA = new JBitmap();
		private JBitmap m_imgB = new JBitmap();
		private JBitmap m_Media = new JBitmap();
		public int m_Step = 0;
		/// <summary>
		/// The value -1 asks BeginAnimate to pick a random transition.
		/// </summary>
		public int Transition = 0;
		private Transitions trans = new Transitions();
		private Random rnd = new Random();
		
		public JPicShow(int W, int H)
		{
			SetWidthHeight(W, H);
		}
		
		public void SetWidthHeight(int W, int H)
		{
			m_imgA.SetWidthHeight(W, H);
			m_imgB.SetWidthHeight(W, H);
			m_Media.SetWidthHeight(W, H);
		}

		public void SetBgBitmap(JBitmap bm)
		{
			Rectangle SourceRect = new Rectangle(0,0,bm.Width, bm.Height);
			Rectangle DestRect = new Rectangle(0,0,m_imgA.Width, m_imgA.Height);
			bm.DrawTo(m_imgA, DestRect, SourceRect);
		}

		public void SetFgBitmap(JBitmap bm)
		{
			Rectangle SourceRect = new Rectangle(0,0,bm.Width, bm.Height);
			Rectangle DestRect = new Rectangle(0,0,m_imgB.Width, m_imgB.Height);
			bm.DrawTo(m_imgB, DestRect, SourceRect);
		}

		public void UpdateMedia()
		{
			RectangleF SourceRect = new RectangleF(0,0,m_imgA.Width, m_imgA.Height);

			if (m_Progress == 100)
				m_imgB.DrawTo(m_Media, 0, 0);
			else
			{
				if (Transition == 0)
					m_imgA.DrawTo(m_Media, 0,0);
				else
					trans.EffectProc(Transition, m_Media, m_imgA, m_imgB, SourceRect, m_Progress, m_Progress);
			}
		}

		public void SetProgress(float Value)
		{
			if (Value < 0)
				Value = 0;
			if (Value > 100)
				Value =100;
			
			m_Progress = Value;
			// Setting a picture does not redraw the output; that happens only here and in
			// BeginAnimate.
			UpdateMedia();
		}

		public void BeginAnimate()
		{
			if (Transition == -1)
			{
				do
				{
					// Draws indexes from 0 to GetMaxTransitions()-2 and retries until the code is
					// neither 0 nor -1.
					Transition = trans.GetTransitionAt(rnd.Next(0, 
						trans.GetMaxTransitions()-1)).Code;
				}while (Transition == 0 || Transition == -1);
			}
			
			UpdateMedia();
		}

		private Rectangle ScaleImageToRect(Rectangle IR, Rectangle R)
		{
			Rectangle Result;
			int W = IR.Right - IR.Left;
			int H = IR.Bottom - IR.Top;
			int W2 = R.Right - R.Left;
			int H2 = R.Bottom - R.Top;
			// Fits IR inside R, keeping its aspect, and centres it; for example 200x100 into
			// 400x400 gives 400x200, offset down by 100.
			if (W2/W < H2/H)
			{
				H = H*W2/W;
				W = W2;
			}
			else
			{
				W = W*H2/H;
				H = H2;
			}
			Result = new Rectangle(0,0,W, H);
			Result.Offset(R.Left + (W2 - W)/2, R.Top + (H2 - H)/2);
			return Result;
		}
		
		public JBitmap GetBitmap()
		{
			return m_Media;
		}
	}
}
