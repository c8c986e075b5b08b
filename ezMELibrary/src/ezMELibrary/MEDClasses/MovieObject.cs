/*
 * Holds a movie as an ordered list of frames and saves or loads it as one binary stream. Each
 * frame holds sprites, and each sprite points at a draw object kept in the shared DrawObjManager.
 * Saving rebuilds that manager from the objects the frames actually use, then writes a header, the
 * manager and the frames, in the same order that LoadFromStream reads them back. Single sprites,
 * frames and sprite effects can also go to and from small template files, each starting with its
 * own 4-byte tag that GetTemplateType checks. MyGetTime supplies the virtual clock that advances
 * in FXUnitTicks steps.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ezMELibrary.MEDClasses
{
	//
	// Movie
	//
	public class MovieObject
	{
		/// <summary>
		/// Each value except Invalid matches one of the three template tags that GetTemplateType
		/// recognises.
		/// </summary>
		public enum TemplateTypes {Invalid=0,Frame=1,Sprite=2,Effects=3}

		/// <summary>
		/// curr is a zero-based position and total is the count being worked through; both are 0
		/// while the draw objects load.
		/// </summary>
		public delegate void OnLoadProgressHandler(int curr, int total, string msg);
		public event OnLoadProgressHandler OnLoadProgress;

		public string           MovieTag2 =     "John Roe's Movie\0";
		public string           MovieTag3 =     "Jane Doe's Movie\0";

		public DrawObjectManager DrawObjManager = new DrawObjectManager() ;
		/// <summary>
		/// Holds FrameObject items only, since GetFrame and the other frame methods cast each entry
		/// straight to FrameObject.
		/// </summary>
		private System.Collections.ArrayList FrameArray     = new System.Collections.ArrayList();

		private long    PrevTicks           = 0;
		/// <summary>
		/// Virtual clock read and advanced by MyGetTime.
		/// </summary>
		private long    VirtualTimeTicks    = 0;
		private long    CurrentTicks        = 0;


		public long     MovieTicks;
		public long     MovieStartTicks;
		public double   MovieTime;  
		public double   MovieStartTime;

		public float   TemperatureC        = 25.0f;    // thermo

		public bool     RealTime;
		private int     Width;                      // 各個 frame每個 可能有個別的 width, height....
		private int     Height;

		/// <summary>
		/// Step, in ticks, by which MyGetTime advances the virtual clock; both constructors set it
		/// to 33.
		/// </summary>
		public long     FXUnitTicks;                // 每個 fx (change unit) 所影響的 ticks...
		public JPicShow picshow = null;

		public MovieObject()
		{
			Width           = 128;
			Height          = 32;
			RealTime        = true;

			FXUnitTicks     = 33;
			// Width and Height are assigned first, so the picture buffer is created at the default
			// 128 x 32.
			picshow = new JPicShow(this.GetWidth(),this.GetHeight());
		}

		public MovieObject(int W, int H)
		{
			// picshow must exist before SetWidthHeight runs, because that method resizes it.
			if(picshow==null)
				picshow = new JPicShow(W,H);
			else
				picshow.SetWidthHeight(W,H);
			SetWidthHeight(W,H);
			RealTime        = true;

			FXUnitTicks     = 33;
		}

		public int GetWidth()
		{
			return Width;
		}
		
		public int GetHeight()
		{
			return Height;
		}
		
		//
		// Frame stuff
		//
		public int FrameCount { get { return FrameArray.Count; } }

		/// <summary>
		/// Adds each frame's Duration, plus its TransitionDuration only when its transition is
		/// non-zero. For example, durations 2 and 3, where the second frame has a transition of
		/// 0.5, give 5.5.
		/// </summary>
		public float TotalLength		//total length of all frames, incl transitions
		{
			get
			{
				float result = 0;
				for (int i=0; i<FrameCount; i++)
				{
					FrameObject frame = GetFrame(i);
					if (frame.transition != 0) result += frame.TransitionDuration;
					result += frame.Duration;
				}
				return result;
			}
		}


		public FrameObject GetFrame(int index)
		{
			return (FrameObject)FrameArray[index];
		}

		/// <summary>
		/// Builds a detached copy of a frame; the caller still has to add it with AddFrame or
		/// InsertFrame. Text, artistic text and shape draw objects are copied under a fresh unused
		/// name and added to this movie's manager, so editing the copy leaves the original alone.
		/// Other object types stay shared between both frames.
		/// </summary>
		public FrameObject DuplicateFrame(FrameObject orgFrame)
		{
			int i;
			int objCount = orgFrame.Owner.DrawObjManager.ObjectCount();
			FrameObject frame   = new FrameObject(orgFrame.Owner);

			frame.BackColor     = orgFrame.BackColor;
			frame.BackgroundShowMethod=orgFrame.BackgroundShowMethod;
			frame.BkColor       = orgFrame.BkColor;
			frame.Length        = orgFrame.Length;
			frame.GlobalFrame   = orgFrame.GlobalFrame;
			frame.RepeatTimes   = orgFrame.RepeatTimes;
			frame.transition    = orgFrame.transition;
			frame.transitionLength  = orgFrame.transitionLength;

			for(i=0;i<orgFrame.Sprites.Count;i++)
			{
				SpriteObject sprite  = (SpriteObject)orgFrame.Sprites[i];
				SpriteObject newsp   = new SpriteObject(sprite);
				int  objIdx;

				switch(sprite.DrawObj.GetDrawObjectType())
				{
					case DrawObject.DrawObjectType.dtArtisticText:
						string name = DrawObjManager.GetUnusedName(DrawObject.DrawObjectType.dtArtisticText);
						ArtisticTextObject etxt = new ArtisticTextObject();
						etxt.Assign((ArtisticTextObject)sprite.DrawObj);
						etxt.Name = name;
                        // The bitmap is prepared before the object joins the manager, so the new
                        // sprite can draw at once.
                        etxt.PrepareBitmap();
						objIdx = DrawObjManager.AddObject(etxt);
						newsp.DrawObj   = DrawObjManager.GetObject(objIdx);
						break;
                    case DrawObject.DrawObjectType.dtText:
                        string newname = DrawObjManager.GetUnusedName(DrawObject.DrawObjectType.dtText);
                        TextObject txt  = (TextObject)sprite.DrawObj;
                        TextObject ntxt = new TextObject();
                        ntxt.Assign(txt);
                        ntxt.Name = newname;
                        ntxt.redraw = true;
                        ntxt.PrepareBitmap();
                        objIdx = DrawObjManager.AddObject(ntxt);
                        newsp.DrawObj   = DrawObjManager.GetObject(objIdx);
                        break;
					case DrawObject.DrawObjectType.dtShape:
						string newname2 = DrawObjManager.GetUnusedName(DrawObject.DrawObjectType.dtShape);
						ShapeObject shape  = (ShapeObject)sprite.DrawObj;
						ShapeObject nshape = new ShapeObject();
						nshape.Assign(shape);
						nshape.Name = newname2;
                        nshape.PrepareBitmap();
						objIdx = DrawObjManager.AddObject(nshape);
						newsp.DrawObj   = DrawObjManager.GetObject(objIdx);
						break;
					default:
						// Any other draw object type is not copied, so both sprites point at the
						// same object.
						newsp.DrawObj = sprite.DrawObj;
						break;
				}
				frame.AddSprite(newsp);
			}
			
			return frame;
		}

		public int AddFrame(FrameObject Frame)
		{
			FrameArray.Add(Frame);
			// The new frame is always appended, so its index is the last one.
			return FrameArray.Count-1;
		}

		public int InsertFrame(int index, FrameObject Frame)
		{
			// ArrayList throws when index lies outside 0..FrameCount; inserting at FrameCount
			// appends.
			FrameArray.Insert(index, Frame);
			return index;
		}

		public void DeleteFrame(int index)
		{
			// An out-of-range index is ignored without any error.
			if (index>=0 && index<FrameCount)
			{
				FrameObject frame = (FrameObject)FrameArray[index];
				FrameArray.RemoveAt(index);
			}
		}

		/// <summary>
		/// A zero width or height keeps the current value. For example, after the default
		/// constructor, SetWidthHeight(0, 64) gives 128 x 64. The new size is passed on to the
		/// picture buffer and to every frame.
		/// </summary>
		public void SetWidthHeight(int W,int H)
		{
			if (W==0) W=Width;
			if (H==0) H=Height;

			Width         = W;
			Height        = H;

			this.picshow.SetWidthHeight(W,H);
			for (int i=0; i<FrameCount; i++)
				GetFrame(i).SetWidthHeight(W,H);
		}

		public int FrameIndex(FrameObject frame)
		{
			// Compares references, so an equal but separate frame object is not found.
			for (int i=0; i<FrameArray.Count; i++)
				if (FrameArray[i] == frame) return i;
			return -1;
		}


		public void ClearFrameArray()
		{
			FrameArray.Clear();
		}

		
		//
		// Timing operation
		//
		public long MyGetTime()
		{
			long temp;

			// In real-time mode the clock moves one FXUnitTicks step only when more than
			// FXUnitTicks ticks have passed between PrevTicks and CurrentTicks. Otherwise repeated
			// calls keep returning the same value.
			if (RealTime)
			{
				temp = VirtualTimeTicks;
				if((CurrentTicks - PrevTicks) > FXUnitTicks)
				{
					VirtualTimeTicks += FXUnitTicks;
					PrevTicks         = CurrentTicks;
				}

				return temp;
			}
			else
			{
				// In non-real-time mode each call returns the current value and then advances it.
				// With the default step of 33, calls return 0, 33, 66 and so on.
				temp = VirtualTimeTicks;
				VirtualTimeTicks += FXUnitTicks;
			}

			return temp;
		}

		public void UpdateTicks()
		{
		}
		
		//
		// Stream operation
		//
		public bool WriteToStream(Stream S)
		{
            int i,j;
			if (S==null) return false;
			
			BinaryWriter w = new BinaryWriter(S);
			
			ASCIIEncoding c = new ASCIIEncoding();
			// The tag string is 16 characters plus a terminating NUL, which gives exactly the 17
			// bytes written here and read back by LoadFromStream.
			byte[] bw = c.GetBytes(MovieTag3);
			w.Write(bw, 0, 17);
            
			w.Write(Width);
			w.Write(Height);
			
			// The manager is rebuilt from the objects that sprites and frame backgrounds use, so
			// only those are saved. Anyone holding the old DrawObjManager keeps a detached one.
			DrawObjectManager Mng2 = new DrawObjectManager();
			int frmCount = FrameArray.Count;
			for(i = 0; i < frmCount; i++)
			{
				FrameObject frame = (FrameObject)FrameArray[i];
				if (frame.BackgroundSprite != null)
					Mng2.AddObject(frame.BackgroundSprite.DrawObj);
				for(j = 0; j < frame.SpriteCount; j++)
				{
					SpriteObject sprite = (SpriteObject)frame.Sprites[j];
					Mng2.AddObject(sprite.DrawObj);
				}
			}
			
			// The rebuilt manager must replace the old one before it is written, so the saved
			// objects are the ones the frames use.
			DrawObjManager = Mng2;
			
			//save draw object manager
			DrawObjManager.WriteToStream(S);
			//save Frame Array
			w.Write(frmCount);
			for(i = 0; i < frmCount; i++)
			{
				FrameObject frame = (FrameObject)FrameArray[i];
				frame.WriteToStream(S);
			}
			return true;
		}

		public bool LoadFromStream(Stream S)
		{
			int i;
			// Empty the frame array first
			ClearFrameArray();

			byte[] bs = new byte[17];
			BinaryReader r = new BinaryReader(S);
			string sOut="";

			// The 17-byte tag is read to move past it; its content is not checked.
			bs = r.ReadBytes(bs.Length);
			string s;
			ASCIIEncoding c = new ASCIIEncoding();
			s = c.GetString(bs);
			Width = r.ReadInt32();
			Height = r.ReadInt32();
			
			this.picshow.SetWidthHeight(Width,Height);
			
			// A fresh manager is created before the draw objects load, because the frames that
			// follow are read against it.
			DrawObjManager = new DrawObjectManager();
			sOut="Loading Objects...";
			if(OnLoadProgress!=null) OnLoadProgress(0,0,sOut);
			DrawObjManager.LoadFromStream(S);
			int frmCount = r.ReadInt32();

			sOut="Loading Frames...";
			if(OnLoadProgress!=null) OnLoadProgress(0,frmCount,sOut);
			int c2=0;
			for(i = 0; i < frmCount; i++)
			{
				FrameObject frame = new FrameObject(this);
				frame.LoadFromStream(S);
				FrameArray.Add(frame);
				
				c2=i+1;
				// The message counts from 1 while curr counts from 0. For example, with 3 frames,
				// the first call passes curr 0 and "Frame 1 of3".
				sOut="Frame "+c2.ToString()+" of"+frmCount.ToString();
				if(OnLoadProgress!=null) OnLoadProgress(i,frmCount,sOut);
			}
			return true;
		}

		//
		// More options to import/export....
		//
		public bool ExportSprite(Stream S,SpriteObject sprite)
		{
			uint tag = 0x4C505453u;
			byte major = 3;
			byte minor = 0;

			BinaryWriter w = new BinaryWriter(S);
			bool result;
			
			try
			{
				w.Write(tag);			//tag (4 bytes)         4
				w.Write(minor);			//(1 bytes , 2)         5
				w.Write(major);			//(1 bytes, 3)          6
				
					//fill dummy
				int id = 1;
				w.Write(id);
				switch(sprite.DrawObj.GetDrawObjectType())
				{
					case DrawObject.DrawObjectType.dtText:
						TextObject txt = (TextObject)sprite.DrawObj;
						txt.WriteToStream(S);
						sprite.WriteToStream(S);
						break;
					case DrawObject.DrawObjectType.dtArtisticText:
						ArtisticTextObject txt2 = (ArtisticTextObject)sprite.DrawObj;
						txt2.WriteToStream(S);
						sprite.WriteToStream(S);
						break;
					case DrawObject.DrawObjectType.dtShape:
						ShapeObject shape = (ShapeObject)sprite.DrawObj;
						shape.WriteToStream(S);
						sprite.WriteToStream(S);
						break;
					default:
						w.Write((byte)DrawObject.DrawObjectType.dtNone);
						return false;
					case DrawObject.DrawObjectType.dtBMPText:
						BmpArtTextObject btxt = (BmpArtTextObject)sprite.DrawObj;
						btxt.WriteToStream(S);
						sprite.WriteToStream(S);
						break;
				}

				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// FileMode.Create overwrites an existing file. The stream is closed on every path,
		/// including failure.
		/// </summary>
		public bool ExportSprite(SpriteObject sprite, string filename)
		{
			bool result = false;
			if(sprite == null) return result;
			FileStream fs = null;
			try
			{
				fs = new FileStream(filename,FileMode.Create,FileAccess.ReadWrite,FileShare.None);
				result = ExportSprite(fs,sprite);
			}
			catch
			{
				result=false;
			}

			if(fs!=null)
				fs.Close();

			return result;
		}

		//import a single sprite from file
		public SpriteObject ImportSprite(Stream S, FrameObject ownerFrame, out int orgObjectIndex)
		{
			SpriteObject result = null;
			uint tag = 0x4C505453u;
			byte major = 3;
			byte minor = 0;

			orgObjectIndex = -1;

            try
            {
                BinaryReader r = new BinaryReader(S);
                tag = r.ReadUInt32();
                minor = r.ReadByte();
                major = r.ReadByte();

                int id = r.ReadInt32();

                DrawObject.DrawObjectType objtype = (DrawObject.DrawObjectType)r.ReadByte();
                int objIdx = -1; //new object's index;
                if (objtype != DrawObject.DrawObjectType.dtNone)
                {
                    // The type byte just read is also the first byte of the object's own record,
                    // so the stream steps back one byte before the object reads it.
                    S.Seek(-1, SeekOrigin.Current);

                    switch (objtype)
                    {
                        case DrawObject.DrawObjectType.dtText:
                            TextObject txt = new TextObject();
                            txt.LoadFromStream(S);
                            objIdx = DrawObjManager.AddObject(txt);
                            result = new SpriteObject(ownerFrame);
                            // The sprite is read with the index of the object just added, so it is
                            // linked to that object.
                            result.LoadFromStream(S, ref objIdx);
                            txt.redraw = true;
                            txt.PrepareBitmap();
                            break;

                        case DrawObject.DrawObjectType.dtArtisticText:
                            ArtisticTextObject atxt = new ArtisticTextObject();
                            atxt.LoadFromStream(S);
                            objIdx = DrawObjManager.AddObject(atxt);
                            result = new SpriteObject(ownerFrame);
                            result.LoadFromStream(S, ref objIdx);
                            // Artistic text takes its size from the sprite record, so it can only
                            // be resized and drawn after the sprite has loaded.
                            atxt.SetSize(result.Width, result.Height);
                            atxt.PrepareBitmap();
                            break;

                        case DrawObject.DrawObjectType.dtShape:
                            ShapeObject shape= new ShapeObject();
                            shape.LoadFromStream(S);
                            objIdx = DrawObjManager.AddObject(shape);
                            result = new SpriteObject(ownerFrame);
                            result.LoadFromStream(S, ref objIdx);
                            break;

                        case DrawObject.DrawObjectType.dtBMPText:
                            BmpArtTextObject btxt = new BmpArtTextObject();
                            btxt.LoadFromStream(S);
                            objIdx = DrawObjManager.AddObject(btxt);
                            result = new SpriteObject(ownerFrame);
                            result.LoadFromStream(S, ref objIdx);
                            break;
                    }

                    orgObjectIndex = objIdx;
                }

                if(result!=null)
				    result.DrawObj.Name = DrawObjManager.GetUnusedName(objtype);
			}
            catch
            {
                result = null;
            }

			return result;
		}

		public SpriteObject ImportSprite(string fileName, int frameIdx)
		{
			SpriteObject result = null;
			// An index at or beyond FrameCount returns null before the file is opened. A negative
			// index throws inside GetFrame, and the catch also turns that into null.
			if(frameIdx>=FrameCount) return null;

			FileStream fs = null;
			try
			{
				fs = new FileStream(fileName,FileMode.Open,FileAccess.Read,FileShare.Read);
				int dummy=-1;
				result = ImportSprite(fs,GetFrame(frameIdx), out dummy);
			}
			catch
			{
				result = null;
			}

			if(fs!=null)
				fs.Close();

			return result;
		}

		/// <summary>
		/// Reads a frame template and builds a new frame owned by this movie, but does not add it
		/// to FrameArray. Fields are read in the order ExportFrame writes them. Each sprite is read
		/// through ImportSprite, so its draw objects are added to this movie's manager, and a
		/// sprite that fails to import is skipped.
		/// </summary>
		private FrameObject ImportFrame(Stream S)
		{
			int i;
			FrameObject result = new FrameObject(this);

			uint tag = 0x46505453u;
			byte major = 3;
			byte minor = 0;

			try
			{
				BinaryReader r  = new BinaryReader(S);
				tag     = r.ReadUInt32();
				minor   = r.ReadByte();
				major   = r.ReadByte();

				// Width and height are read only to keep the stream in step; the frame keeps the
				// size from its constructor.
				int w   = r.ReadInt32();
				int h   = r.ReadInt32();

				result.RepeatTimes      = r.ReadInt32();
				result.Length           = r.ReadInt64();
				result.GlobalFrame      = r.ReadBoolean();
				int bkc                 = r.ReadInt32();
				result.BackColor        = Color.FromArgb(bkc);
				result.transition       = r.ReadInt32();
				result.BackgroundShowMethod = r.ReadByte();

				// The background object index is read only to keep the stream in step.
				int bsprIdx             = r.ReadInt32();
				int frmSprCount         = r.ReadInt32();
				int spridx;
				for(i=0;i<frmSprCount;i++)
				{
					SpriteObject sp = ImportSprite(S, result, out spridx);
					if(sp != null)
						result.AddSprite(sp);
				}

			}
			catch
			{
				result = null;
			}

			return result;
		}

		public FrameObject ImportFrame(string fileName)
		{
			FrameObject result = null;

			FileStream fs = null;
			try
			{
				fs = new FileStream(fileName,FileMode.Open,FileAccess.Read,FileShare.Read);
				result = ImportFrame(fs);
			}
			catch
			{
				result = null;
			}

			if(fs!=null)
				fs.Close();

			return result;
		}

		/// <summary>
		/// Writes the frame header, then the sprite count, then one full sprite template per
		/// sprite, so ImportFrame can read each sprite with ImportSprite.
		/// </summary>
		private bool ExportFrame(Stream S, FrameObject frame)
		{
			uint tag = 0x46505453u;
			byte major = 3;
			byte minor = 0;

			BinaryWriter w = new BinaryWriter(S);
			bool result;
			
			try
			{
				w.Write(tag);			//tag (4 bytes)         4
				w.Write(minor);			//(1 bytes , 2)         5
				w.Write(major);			//(1 bytes, 3)          6
				w.Write(this.Width);
				w.Write(this.Height);

				w.Write(frame.RepeatTimes);
				w.Write(frame.Length);
				w.Write(frame.GlobalFrame);
				w.Write(frame.BackColor.ToArgb());
				w.Write(frame.transition);
				w.Write(frame.BackgroundShowMethod);
				if (frame.BackgroundSprite!=null)
				{
					w.Write(frame.GetDrawObjectIndex(frame.BackgroundSprite.DrawObj));
				}
				else
				{
					// With no background sprite, 4 zero bytes are written, the same width as the
					// index written in the other branch.
					w.Write((uint)0);
				}
				w.Write(frame.SpriteCount);
				for(int i = 0; i < frame.SpriteCount; i++)
				{
					SpriteObject sprite = (SpriteObject)frame.Sprites[i];
					ExportSprite(S, sprite);
				}

				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		public bool ExportFrame(FrameObject frame,string fileName)
		{
			bool result = false;
			if(frame == null) return result;
			FileStream fs = null;
			try
			{
				fs = new FileStream(fileName,FileMode.Create,FileAccess.ReadWrite,FileShare.None);
				result = this.ExportFrame(fs,frame);
			}
			catch
			{
				result=false;
			}

			if(fs!=null)
				fs.Close();

			return result;
		}

		/// <summary>
		/// Layout: tag, minor, major, the appear-effect count followed by those effects, then the
		/// disappear-effect count followed by those effects.
		/// </summary>
		private bool ExportEffects(Stream S, SpriteObject sprite)
		{
			uint tag = 0x45505453u;
			byte major = 3;
			byte minor = 0;

			BinaryWriter w = new BinaryWriter(S);
			bool result;
			
			try
			{
				w.Write(tag);			//tag (4 bytes)         4
				w.Write(minor);			//(1 bytes , 2)         5
				w.Write(major);			//(1 bytes, 3)          6
				w.Write((int)sprite.AppFXCount);
				
				for(int i = 0; i < sprite.AppFXCount; i++)
					sprite.GetAppearFX(i).WriteToStream(S);

				w.Write((int)sprite.DisFXCount);
				for(int i = 0; i < sprite.DisFXCount; i++)
					sprite.GetDisappearFX(i).WriteToStream(S);
				
				result = true;
			}
			catch
			{
				result = false;
			}
			
			return result;
		}

		/// <summary>
		/// Imported effects are appended to the sprite's existing lists. Effects read before an
		/// exception stay on the sprite.
		/// </summary>
		private bool ImportEffects(Stream S, SpriteObject sprite)
		{
			uint tag = 0x45505453u;
			byte major = 3;
			byte minor = 0;

			BinaryReader r = new BinaryReader(S);
			bool result;
			
			try
			{
				tag     = r.ReadUInt32();
				minor   = r.ReadByte();
				major   = r.ReadByte();

				int appFXCount = r.ReadInt32();
				for(int i = 0; i < appFXCount; i++)
				{
					// Each effect record begins with its 16-bit type. The stream steps back 2
					// bytes so the effect reads its whole record itself, which means the stream
					// must be seekable.
					FXType fxtype = (FXType)r.ReadInt16();
					S.Seek(-2,SeekOrigin.Current);
					FXObject fxobj = sprite.CreateFXObject(sprite, fxtype);
					fxobj.LoadFromStream(S);
					sprite.AddAppearFX(fxobj);
				}
				
				appFXCount = r.ReadInt32();
				for(int i = 0; i < appFXCount; i++)
				{
					FXType fxtype = (FXType)r.ReadInt16();
					S.Seek(-2,SeekOrigin.Current);
					FXObject fxobj = sprite.CreateFXObject(sprite, fxtype);
					fxobj.LoadFromStream(S);
					sprite.AddDisappearFX(fxobj);
				}

				result = true;
			}
			catch
			{
				result = false;
			}
			
			return result;
		}

		public bool ImportEffects(string fileName, SpriteObject sprite)
		{
			if(sprite == null) return false;

			bool result;
			FileStream fs = null;
			try
			{
				fs = new FileStream(fileName,FileMode.Open,FileAccess.Read,FileShare.Read);
				result = this.ImportEffects(fs, sprite);
			}
			catch
			{
				result = false;
			}
			
			if(fs!=null)
				fs.Close();

			return result;
		}

		public bool ExportEffects(SpriteObject sprite,string fileName)
		{
			bool result = false;
			if(sprite == null) return result;
			
			FileStream fs = null;
			try
			{
				fs = new FileStream(fileName,FileMode.Create,FileAccess.ReadWrite,FileShare.None);
				result = this.ExportEffects(fs,sprite);
			}
			catch
			{
				result=false;
			}
			
			if(fs!=null)
				fs.Close();
			
			return result;
		}

		public TemplateTypes GetTemplateType(string fileName)
		{
			TemplateTypes result = TemplateTypes.Invalid; 
			FileStream fs = null;
			try
			{
				fs = new FileStream(fileName,FileMode.Open,FileAccess.Read,FileShare.Read);
				BinaryReader r = new BinaryReader(fs);
				
				// The tags are written as little-endian uint values below 0x80000000, so reading
				// them as Int32 gives the same numbers. A file shorter than 4 bytes or with any
				// other tag gives Invalid.
				int tag = r.ReadInt32();
				switch (tag)
				{
					case 0x4C505453:
						result=TemplateTypes.Sprite;
						break;
					case 0x46505453:
						result=TemplateTypes.Frame;
						break;
					case 0x45505453:
						result=TemplateTypes.Effects;
						break;
				}
			}
			catch
			{
				result = TemplateTypes.Invalid;
			}
			
			if(fs!=null)
				fs.Close();
			return result;
		}
	}
	//MovieObject
}
