/*
 * Represents one movie frame: a list of sprites drawn in list order over a background colour and
 * an optional background sprite, plus timing, repeat and transition settings. LoadFromStream and
 * WriteToStream use the same field order, and sprite records are handed to SpriteObject. Play and
 * the time getters measure from FrameStartTicks, so Init or SetFrameStart must run before them for
 * a frame. A transition is driven by StartTransition followed by DoTransition until it returns
 * true. Owner must be set, because sizes, draw objects, the clock and the transition renderer all
 * come from it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;

namespace ezMELibrary.MEDClasses
{
	/// <summary>
	/// Summary description for FrameObject.
	/// </summary>
	[Serializable]
	public class FrameObject
	{
		/// <summary>
		/// Drawing order: index 0 is drawn first and so sits furthest back, which is what the
		/// reordering methods below change.
		/// </summary>
		public ArrayList Sprites = new ArrayList();
		[NonSerialized]
		public JBitmap DisplayBitmap = null;

		[NonSerialized]
		public MovieObject Owner;

		public int RepeatTimes;

		/// <summary>
		/// Stored in thousandths of Duration's unit and compared directly with elapsed MovieTicks
		/// in Play.
		/// </summary>
		public long Length;

		public bool GlobalFrame;

		public Color BackColor;
		public int transition;
		public int transitionLength;

		/// <summary>
		/// Snapshot of SpriteProperty values, filled by SaveSpritesProperties and emptied by
		/// RestoreSpritesProperties.
		/// </summary>
		private ArrayList SpriteProperties = new ArrayList();


		public float Duration
		{
			get
			{ 
				return Length/1000.0f; 
			}
			set
			{
				// For example, 2.5 gives 2500.
				Length = (long)Math.Round(value * 1000.0f);
			}
		}

		/// <summary>
		/// The name is looked up from the transition number through a new Transitions instance.
		/// </summary>
		public string Transition
		{
			get
			{
				Transitions temp = new Transitions();
				return temp.GetTransitionName(transition);
			}
		}

		public int SpriteCount
		{
			get
			{
				return Sprites.Count;
			}
		}

		public Color BkColor
		{
			get 
			{ 
				return this.BackColor; 
			}
			set 
			{ 
				this.BackColor = value; 
			}
		}

		public float TransitionDuration
		{
			get
			{
				return transitionLength / 1000.0F;
			}
			set
			{
				// For example, 0.5 gives 500, the constructor's default.
				transitionLength = (int)Math.Round(value * 1000.0f);
			}
		}

		public int FrameWidth
		{
			get
			{
				return Owner.GetWidth();
			}
		}

		public int FrameHeight
		{
			get
			{
				return Owner.GetHeight();
			}
		}
		[NonSerialized]
		public SpriteObject BackgroundSprite = null;
		public byte BackgroundShowMethod;

		private long FrameStartTicks;

		private double FrameStartTime;
		private long TransitionStartTicks;

		/// <summary>
		/// Defaults are one repeat, a length of 5000, a black background, transition 0 with a
		/// length of 500, and a DisplayBitmap sized to the movie.
		/// </summary>
		public FrameObject(MovieObject Movie)
		{
			DisplayBitmap = new JBitmap();
			DisplayBitmap.SetWidthHeight((int)Movie.GetWidth(), (int)Movie.GetHeight());
			Owner = Movie;
			RepeatTimes = 1;
			Length = 5 * 1000;
			GlobalFrame = false;
			BackColor = Color.Black;
			BackgroundSprite = null;
			BackgroundShowMethod = 0;
			this.transition = 0;
			this.transitionLength = 500;
		}

		public MovieObject GetMovie()
		{
			return Owner;
		}

		public int GetWidth()
		{
			return Owner.GetWidth();
		}

		public int GetHeight()
		{
			return Owner.GetHeight();
		}

		public DrawObject GetDrawObject(int index)
		{
			return Owner.DrawObjManager.GetObject(index);
		}

		/// <summary>
		/// Compares by reference against the owner's draw objects and returns -1 if none matches.
		/// </summary>
		public int GetDrawObjectIndex(DrawObject Value)
		{
			for(int i = 0; i< Owner.DrawObjManager.ObjectCount(); i++)
			{
				if((object)Owner.DrawObjManager.GetObject(i) == (object)Value)
				{
					return i;
				}
			}
			return -1;
		}

		public int GetSpriteIndex(SpriteObject sprite)
		{
			for(int i = 0;i < Sprites.Count; i++)
			{
				if((object)(SpriteObject)Sprites[i] == (object)sprite) return i;
			}
			return -1;
		}
		public void SetWidthHeight(int W,int H)
		{
			// A zero for either axis keeps the movie's size on that axis.
			if(W == 0) W = GetWidth();
			if(H == 0) H= GetHeight();
			DisplayBitmap.SetWidthHeight((int)W,(int) H);
		}

		private void ClearFrame()
		{
			Sprites.Clear();
		}

		private struct SpriteProperty
		{
			public float X;
			public float Y;
			public float exWidth;
			public float exHeight;
			public float Angle;
		};

		/// <summary>
		/// Reads in the same order WriteToStream writes: transitionLength, Length, GlobalFrame,
		/// ARGB colour, transition, show method, background index plus one, sprite count, then the
		/// sprite records.
		/// </summary>
		public bool LoadFromStream(Stream S)
		{			
			BinaryReader br = new BinaryReader(S);
			ClearFrame();
			transitionLength = br.ReadInt32();
			// A stored value of 1 is read as the 500 default.
			if(transitionLength == 1) transitionLength = 500;
			Length = br.ReadInt64();
			GlobalFrame = br.ReadBoolean();

			BackColor = new Color();
			ColorConverter cc = new ColorConverter();
			int temp = br.ReadInt32();
			BackColor = Color.FromArgb(temp);



			transition = br.ReadInt32();

			this.BackgroundShowMethod = br.ReadByte();
			// Zero means no background; otherwise the value minus one indexes the owner's draw
			// objects, e.g. 3 selects object 2.
			uint bi = br.ReadUInt32();
			if(bi == 0)
			{
				BackgroundSprite = null;
			}
			else
			{
				DrawObject drawObj = Owner.DrawObjManager.GetObject((int)bi - 1);
				BackgroundSprite = new SpriteObject(this,drawObj);
			}

			int SpriteCount_ = br.ReadInt32();


			
			int drawObjIndex;
			for(int I=0;I < SpriteCount_;I++)
			{
				SpriteObject SpriteObj = new SpriteObject(this);
				drawObjIndex = -1;
				SpriteObj.LoadFromStream(S, ref drawObjIndex);
				Sprites.Add(SpriteObj);
				// Artistic text gets the loaded sprite size pushed into its draw object so that
				// its bitmap matches the sprite.
				if(SpriteObj.DrawObj.GetDrawObjectType() == DrawObject.DrawObjectType.dtArtisticText)
				{
					((ArtisticTextObject)SpriteObj.DrawObj).SetSize(SpriteObj.Width, SpriteObj.Height);

				}
			}

			return true;
		}

		public bool WriteToStream(Stream S)
		{
			BinaryWriter bw = new BinaryWriter(S);
			bw.Write(transitionLength);
			bw.Write(Length);
			bw.Write(GlobalFrame);
			
			bw.Write(BackColor.ToArgb());
			bw.Write(transition);
			
			bw.Write(this.BackgroundShowMethod);
			// Stored as the index plus one so that 0 can mean no background; a background whose
			// draw object is not found gives -1 + 1 = 0.
			int idx = 0;
			if(this.BackgroundSprite != null)
				idx = this.GetDrawObjectIndex(BackgroundSprite.DrawObj) + 1;

			bw.Write(idx);

			bw.Write(SpriteCount);
			for(int I=0;I<SpriteCount;I++)
			{
				SpriteObject SpriteObj = (SpriteObject)Sprites[I];
				SpriteObj.WriteToStream(S);
			}


			return true;


		}

		/// <summary>
		/// Anchors timing at the movie's current clock, clears to the background colour, restarts
		/// each sprite, then StartAppear renders at time 0.
		/// </summary>
		public void Init()
		{
			FrameStartTicks = Owner.MovieTicks;
			FrameStartTime = Owner.MovieStartTime;
			DisplayBitmap.Clear(BackColor);
			for(int I=0;I < Sprites.Count;I++)
				((SpriteObject)Sprites[I]).StartSprite();
			StartAppear();
		}

		public void SetFrameStart()
		{
			FrameStartTicks = Owner.MovieTicks;
			FrameStartTime = Owner.MovieStartTime;
		}

		public void StartAppear()
		{
			for(int I=0;I < Sprites.Count;I++)
			{
				((SpriteObject)Sprites[I]).StartAppear();
			}
			Render(0);
		}

		private bool DrawBackground()
		{
			DisplayBitmap.Clear(BackColor);
			if(BackgroundSprite == null) return true;

			// These hold exWidth and exHeight rounded before they are reset below to the
			// WorkBitmap size, and they set the tiling step in case 1.
			int srcWidth = (int)Math.Round(BackgroundSprite.exWidth);
			int srcHeight = (int)Math.Round(BackgroundSprite.exHeight);

			if(BackgroundSprite != null)
			{
				BackgroundSprite.NextImage();
				BackgroundSprite.DrawObj.CopyTo(BackgroundSprite.WorkBitmap);
				BackgroundSprite.exWidth = BackgroundSprite.WorkBitmap.Width;
				BackgroundSprite.exHeight = BackgroundSprite.WorkBitmap.Height;
				BackgroundSprite.X = 0.0F;
				BackgroundSprite.Y = 0.0F;
				// 0 draws at the origin, 1 tiles from the top-left corner, 2 stretches to the
				// movie size, 3 centres on the movie.
				switch(BackgroundShowMethod)
				{
					case 0:
						BackgroundSprite.DrawTo(DisplayBitmap);
						break;
					case 1:			
						for(int I=0; I < (int)Owner.GetHeight(); I+= srcHeight)
						{
							for(int J= 0;J < (int)Owner.GetWidth(); J+= srcWidth)
							{
								BackgroundSprite.X = J;
								BackgroundSprite.Y = I;
								BackgroundSprite.DrawTo(DisplayBitmap);
							}
						}
						break;
					case 2:
						BackgroundSprite.exWidth = Owner.GetWidth();
						BackgroundSprite.exHeight = Owner.GetHeight();
						BackgroundSprite.DrawTo(DisplayBitmap);
						break;
					case 3:
						BackgroundSprite.X = (Owner.GetWidth() - BackgroundSprite.exWidth) / 2.0f;
						BackgroundSprite.Y = (Owner.GetHeight() - BackgroundSprite.exHeight) / 2.0f;
						BackgroundSprite.DrawTo(DisplayBitmap);
						break;
				}

				// True when the background sprite reports the end of its image sequence.
				return BackgroundSprite.EndOfImage();
			}
			else
				return true;

		}

		/// <summary>
		/// Elapsed ticks since Init or SetFrameStart.
		/// </summary>
		public long GetFrameTicks()
		{
			return Owner.MovieTicks - FrameStartTicks;
		}

		public double GetFrameTime()
		{
			return Owner.MovieTime - FrameStartTime;
		}

		public void RemoveSprite(SpriteObject sprite)
		{
			Sprites.Remove(sprite);
		}

		public void AddSprite(SpriteObject sprite)
		{
			if(sprite == null) return;
			sprite.SetFrame(this);
			Sprites.Add(sprite);
		}

		/// <summary>
		/// Appear effects are searched before disappear effects; the first of type ftCroll is
		/// returned, or null if none is found.
		/// </summary>
		public CrollFX GetCrawlEffect(SpriteObject sprite)
		{
			CrollFX Result = null;
			for(int I= 0; I < sprite.AppFXCount; I++)
			{
				if(sprite.GetAppearFX(I).effType == FXType.ftCroll)
				{
					Result = (CrollFX)sprite.GetAppearFX(I);
					break;
				}
			}
			if(Result == null)
			{
				for(int I= 0; I < sprite.DisFXCount; I++)
				{
					if(sprite.GetDisappearFX(I).effType == FXType.ftCroll)
					{
						Result = (CrollFX)sprite.GetDisappearFX(I);
						break;
					}
				}

			}
			return Result;
		}

		/// <summary>
		/// Draws the frame without advancing animation: it clears, copies the background draw
		/// object's bitmap, then draws the sprites in list order. redraw makes text and artistic
		/// text regenerate their bitmaps.
		/// </summary>
		public void RenderStaticFrame(bool redraw)
		{
			Graphics gpx = Graphics.FromImage(DisplayBitmap.GetBitmap());
			gpx.Clear(this.BackColor);
			gpx.Dispose();

			SpriteObject spBg = this.BackgroundSprite;
			if(spBg != null)
			{
				if(spBg.DrawObj.GetDrawObjectType() == DrawObject.DrawObjectType.dtText)
					((TextObject)(spBg.DrawObj)).RenderStaticFrame();
				
				spBg.DrawObj.GetBitmap().DrawTo(DisplayBitmap);
			}
			for(int i = 0;i < Sprites.Count; i++)
			{
				SpriteObject sprite = (SpriteObject)Sprites[i];
				RectangleF srcRect = (RectangleF)sprite.DrawObj.GetRect();
				RectangleF dstRect = (RectangleF)sprite.GetSpriteRect();
				if(sprite.DrawObj.GetDrawObjectType() == DrawObject.DrawObjectType.dtText)
				{
					TextObject textObj = (TextObject)sprite.DrawObj;
					if(redraw) textObj.RenderStaticFrame();
					if(textObj.AutoSize)
					{
						sprite.exWidth = textObj.Width;
						sprite.exHeight = textObj.Height;
					}
				}
				if(sprite.DrawObj.GetDrawObjectType() == DrawObject.DrawObjectType.dtToken)
				{
				}
				if(sprite.DrawObj.GetDrawObjectType() == DrawObject.DrawObjectType.dtArtisticText)
				{
					ArtisticTextObject aText = (ArtisticTextObject)sprite.DrawObj;
					// A temperature change sets the redraw parameter, so every later sprite in
					// this loop also redraws.
					if(Owner.TemperatureC != aText.GetTempC()) 
					{
						aText.SetTempC(Owner.TemperatureC);
						redraw = true;
					}
					if(redraw) aText.PrepareBitmap();
					if(aText.AutoSize)
					{
						sprite.exWidth = aText.Width;
						sprite.exHeight = aText.Height;
					}
					else
					{
						// Without AutoSize the text is resized to the sprite and its bitmap is
						// prepared again whatever redraw is.
						aText.SetSize(sprite.exWidth,sprite.exHeight);
						aText.PrepareBitmap();
					}
				}
				
				CrollFX cFX = GetCrawlEffect(sprite);
				JBitmap bitmap = sprite.DrawObj.GetBitmap();
				// Crawl sprites copy only the top-left CrollWidth by CrollHeight area into
				// WorkBitmap and draw through the sprite; other sprites are drawn into dstRect,
				// rotated by Angle about CX and CY.
				if(cFX != null)
				{
					RectangleF crollRect = new RectangleF(0.0f,0,
						(float)cFX.CrollWidth,(float)cFX.CrollHeight);
					sprite.WorkBitmap.SetWidthHeight(sprite.exWidth,sprite.exHeight);
					sprite.WorkBitmap.Clear(Color.Transparent);
					sprite.DrawObj.GetBitmap().DrawTo(sprite.WorkBitmap,crollRect,crollRect);
					sprite.DrawTo(DisplayBitmap);
				}
				else
					bitmap.DrawRotateTo(DisplayBitmap,dstRect,srcRect,sprite.CX,sprite.CY,sprite.Angle);
			}
		}

		/// <summary>
		/// Unlike RenderStaticFrame, each sprite draws itself through SpriteObject.DrawTo, so
		/// position and effect state from AppearNext and DisappearNext take effect.
		/// </summary>
		public void Render(long ticks)
		{
			Graphics gpx = Graphics.FromImage(DisplayBitmap.GetBitmap());
			gpx.Clear(this.BackColor);
			gpx.Dispose();

			SpriteObject spBg = this.BackgroundSprite;
			if(spBg != null)
			{
				if(spBg.DrawObj.GetDrawObjectType() == DrawObject.DrawObjectType.dtText)
					((TextObject)(spBg.DrawObj)).RenderStaticFrame();
				
				spBg.DrawObj.GetBitmap().DrawTo(DisplayBitmap);
			}
			for(int i = 0;i < Sprites.Count; i++)
			{
				SpriteObject sprite = (SpriteObject)Sprites[i];


				RectangleF srcRect = (RectangleF)sprite.DrawObj.GetRect();
				RectangleF dstRect = (RectangleF)sprite.GetSpriteRect();
				sprite.DrawTo(DisplayBitmap);
			}
		}

		/// <summary>
		/// The previous image becomes the transition background and this frame's DisplayBitmap
		/// becomes the foreground; TransitionStartTicks anchors DoTransition.
		/// </summary>
		public void StartTransition(JBitmap StartImage)
		{
			this.TransitionStartTicks = Owner.MovieTicks;
			Owner.picshow.SetBgBitmap(StartImage);
			Owner.picshow.SetFgBitmap(DisplayBitmap);

			Owner.picshow.Transition = transition;
			Owner.picshow.BeginAnimate();
			Owner.picshow.SetProgress(0);

			for(int I=0;I<Sprites.Count;I++)
			{
				((SpriteObject)Sprites[I]).NextImage();
			}

		}

		/// <summary>
		/// Returns true and sets progress to 100 once elapsed ticks exceed transitionLength, and
		/// transition 0 completes on the first call. For example, with a length of 500 and 250
		/// elapsed ticks, progress is 50 and it returns false.
		/// </summary>
		public bool DoTransition(float fps)
		{
			long frameTime = Owner.MovieTicks - TransitionStartTicks;
			if(transition == 0)
				frameTime = transitionLength + 1;
			if(frameTime > transitionLength)
			{
				Owner.picshow.SetProgress(100);
				return true;
			}
			else
			{
				Owner.picshow.SetProgress(frameTime * 100f / transitionLength);
				return false;
			}
		}

		/// <summary>
		/// Captures X, Y, exWidth, exHeight and Angle by list position, so the restore relies on
		/// the same sprite order.
		/// </summary>
		public void SaveSpritesProperties()
		{
			SpriteProperties.Clear();
			for(int I=0;I < Sprites.Count;I++)
			{
				SpriteProperty sp;
				sp = new SpriteProperty();
				sp.X = ((SpriteObject)Sprites[I]).X;
				sp.Y = ((SpriteObject)Sprites[I]).Y;
				sp.exWidth = ((SpriteObject)Sprites[I]).exWidth;
				sp.exHeight = ((SpriteObject)Sprites[I]).exHeight;
				sp.Angle = ((SpriteObject)Sprites[I]).Angle;
				SpriteProperties.Add(sp);

			}

		}

		public void RestoreSpritesProperties()
		{
			// Values are restored only when the counts match; in either case the snapshot is
			// discarded.
			if(SpriteProperties.Count == Sprites.Count)
			{
				for(int I=0;I < Sprites.Count; I++)
				{
					SpriteProperty sp;
					sp = (SpriteProperty)SpriteProperties[I];
					((SpriteObject)Sprites[I]).X = sp.X;
					((SpriteObject)Sprites[I]).Y = sp.Y;
					((SpriteObject)Sprites[I]).exWidth = sp.exWidth;
					((SpriteObject)Sprites[I]).exHeight = sp.exHeight;
					((SpriteObject)Sprites[I]).Angle = sp.Angle;
				}
			}
			SpriteProperties.Clear();

		}

		/// <summary>
		/// Advances every sprite's image, applies appear and disappear effects at the elapsed ticks
		/// and renders. It returns true once elapsed ticks reach Length, e.g. with Length 5000 it
		/// returns false at 4999 and true at 5000.
		/// </summary>
		public bool Play()
		{
			long frameTime = Owner.MovieTicks - FrameStartTicks;
			double frameTimeTime = Owner.MovieTime - FrameStartTime;
			for(int i = 0;i < Sprites.Count; i++)
			{
				((SpriteObject)Sprites[i]).NextImage();
			}
			for(int i=0;i < Sprites.Count;i++)
			{
				SpriteObject sprite = (SpriteObject)Sprites[i];
				sprite.AppearNext(frameTime);
				sprite.DisappearNext(frameTime);
			}
			Render(frameTime);
			if(frameTime < Length)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Swaps the sprite with its neighbour toward index 0; nothing changes if it is already
		/// first or is not in the list.
		/// </summary>
		public void SendBackward(SpriteObject sprite)
		{
			for(int i = 0;i < Sprites.Count; i++)
			{
				if(Sprites[i] == (object)sprite)
				{
					if(i == 0) return;
					SpriteObject spriteMem = sprite;
					Sprites[i] = Sprites[i - 1];
					Sprites[i - 1] = spriteMem;
					return;
				}
			}
		}

		/// <summary>
		/// Swaps the sprite with its neighbour toward the end, which is drawn later and so appears
		/// in front.
		/// </summary>
		public void BringForward(SpriteObject sprite)
		{
			for(int i = 0;i < Sprites.Count; i++)
			{
				if(Sprites[i] == (object)sprite)
				{
					if(i == Sprites.Count - 1) return;
					SpriteObject spriteMem = sprite;
					Sprites[i] = Sprites[i + 1];
					Sprites[i + 1] = spriteMem;
					return;
				}
			}
		}
		
		/// <summary>
		/// This swaps with index 0 instead of shifting, so the sprite that was at the back takes
		/// this sprite's old place, e.g. [A,B,C] with C becomes [C,B,A].
		/// </summary>
		public void SendToBack(SpriteObject sprite)
		{
			for(int i = 0;i < Sprites.Count; i++)
			{
				if(Sprites[i] == (object)sprite)
				{
					if(i == 0) return;
					SpriteObject spriteMem = sprite;
					Sprites[i] = Sprites[0];
					Sprites[0] = spriteMem;
					return;
				}
			}
		}

		/// <summary>
		/// This swaps with the last index in the same way, e.g. [A,B,C] with A becomes [C,B,A].
		/// </summary>
		public void BringToFront(SpriteObject sprite)
		{
			for(int i = 0;i < Sprites.Count; i++)
			{
				if(Sprites[i] == (object)sprite)
				{
					if(i == Sprites.Count - 1) return;
					SpriteObject spriteMem = sprite;
					Sprites[i] = Sprites[Sprites.Count-1];
					Sprites[Sprites.Count - 1] = spriteMem;
					return;
				}
			}
		}

	}
}
