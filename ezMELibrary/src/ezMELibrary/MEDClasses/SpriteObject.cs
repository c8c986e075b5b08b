/*
 * Places one drawable inside a frame at position X,Y with size exWidth by exHeight and rotation
 * Angle about the centre CX,CY. It also keeps two ordered effect lists, one for appearing and one
 * for disappearing. AddEffect routes each effect into a list, and the insert helpers keep the list
 * sorted with CompareFXOrder. During playback, StartAppear copies the drawable's bitmap into
 * WorkBitmap and starts the first effects, then AppearNext or DisappearNext advance effects each
 * tick. NextImage refreshes WorkBitmap for video and text drawables, and DrawTo composites
 * WorkBitmap onto a target. WriteToStream and LoadFromStream store the drawable as an index in the
 * owner frame, so Owner must be set before either call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ezMELibrary.MEDClasses
{
	[Serializable]
	public class SpriteObject 
	{
        /// <summary>
        /// Top-left corner of the sprite in target coordinates, read by GetSpriteRect and DrawTo.
        /// </summary>
        public float X;
        public float Y;
        /// <summary>
        /// Rotation centre relative to the sprite, kept at half the size by UpdateCenter (a 200x100
        /// sprite gives 100,50); Assign copies it as is.
        /// </summary>
        public float CX;
        public float CY;
        /// <summary>
        /// Drawn size, which can differ from the bitmap's size; DrawTo stretches WorkBitmap to fit
        /// it.
        /// </summary>
        public float exWidth;
        public float exHeight;
        /// <summary>
        /// Any multiple of 360, including 0 and -360, makes DrawTo skip the rotation path.
        /// </summary>
        public float Angle;
        /// <summary>
        /// Scratch bitmap, created on the first rotated draw and reused after that.
        /// </summary>
        private JBitmap TempBm;
        /// <summary>
        /// Current image of the sprite, filled by StartAppear and NextImage and read by DrawTo.
        /// </summary>
        internal JBitmap WorkBitmap;

        /// <summary>
        /// Used for drawable index lookup, frame ticks and Owner.Owner.TemperatureC; it stays null
        /// when the DrawObject-only constructor is used until SetFrame is called.
        /// </summary>
        private FrameObject Owner;
        internal DrawObject DrawObj;
        /// <summary>
        /// Only set to false in constructors and copied by Assign.
        /// </summary>
        private Boolean SaveFXFlag;

        /// <summary>
        /// Alias of Angle; both names read and write the same field.
        /// </summary>
        public float StartAngle
        {
            get { return Angle; }
            set { Angle = value; }
        }

        /// <summary>
        /// The int cast truncates toward zero, so a Y of 12.7 reads as 12.
        /// </summary>
        public int Top
        {
            get {return (int)Y;}
            set {Y = value;}
        }
        public int Left
        {
            get {return (int)X;}
            set {X = value;}
        }
        /// <summary>
        /// Unlike writing exWidth directly, this setter also moves the centre.
        /// </summary>
        public int Width
        {
            get
            {
                return (int)exWidth;
            }
            set
            {
                exWidth = value;
                UpdateCenter();
            }
        }
        public int Height
        {
            get
            {
                return (int)exHeight;
            }
            set
            {
                 exHeight = value;
                 UpdateCenter();
            }
        }
        public int AppFXCount
        {
            get
            {
                return AppearFXArray.Count;
            }
        }
        public int DisFXCount
        {
            get
            {
                return DisappearFXArray.Count;
            }
        }
        public void SetFrame(FrameObject frame)
        {
            Owner = frame;
        }
        public FrameObject OwnerFrame()
        {
            return Owner;
        }
        /// <summary>
        /// Field initializers run before every constructor body, so each sprite starts with two
        /// empty lists, which all constructors rely on.
        /// </summary>
        private ArrayList AppearFXArray = new ArrayList();
		private ArrayList DisappearFXArray = new ArrayList();

        /// <summary>
        /// Takes its size from the drawable, so the sprite first draws at the drawable's native
        /// size.
        /// </summary>
        public SpriteObject(FrameObject Frame,DrawObject srcObj)
		{
			Owner = Frame;
			DrawObj = srcObj;
			WorkBitmap = new JBitmap();
            TempBm = null;
            exWidth = srcObj.Width;
            exHeight = srcObj.Height;
            SaveFXFlag = false;
            X = 0;
            Y = 0;
            CX = CY = 0;
            Angle = 0;
            UpdateCenter();
        }
        void UpdateCenter()
        {
            CX = exWidth / 2;
            CY = exHeight / 2;
        }
        /// <summary>
        /// Owner stays null here, so SetFrame must come before serialization, GetFrameTicks or a
        /// text redraw in NextImage.
        /// </summary>
        public SpriteObject(DrawObject srcObj)
        {
            Owner = null;
            DrawObj = srcObj;
            WorkBitmap = new JBitmap();
            TempBm = null;
            exWidth = DrawObj.Width;
            exHeight = DrawObj.Height;
            SaveFXFlag = false;
            X = 0;
            Y = 0;
            CX = CY = 0;
            Angle = 0;
            UpdateCenter();
        }

        /// <summary>
        /// Leaves DrawObj null and the size at zero until Assign or LoadFromStream fills them.
        /// </summary>
        public SpriteObject(FrameObject Frame)
        {
            Owner = Frame;
            WorkBitmap = new JBitmap();
            TempBm =null;
            X = 0;
            Y = 0;
            CX = CY = 0;
            Angle = 0;
            exWidth = 0;
            exHeight = 0;
            UpdateCenter();
        }

        /// <summary>
        /// Copies the other sprite through Assign, which clones its effects and shares its drawable
        /// and frame.
        /// </summary>
        public SpriteObject(SpriteObject sprite)
        {
            WorkBitmap = new JBitmap();
            TempBm = null;
            Assign(sprite);
        }
        /// <summary>
        /// Builds a fresh copy of an existing effect of the same concrete type, still owned by the
        /// source sprite. Types with no case give null.
        /// </summary>
        public FXObject NewFXObject(FXObject Obj)
        {
            // Each cast assumes effType matches the object's concrete class; a mismatch throws
            // InvalidCastException. The copy starts out owned by the source's sprite, and Assign
            // reassigns it afterwards.
            switch ( Obj.effType )
            {
                case FXType.ftAppMove:
                    MoveInFX mInFX = new MoveInFX(Obj.GetOwnerSprite());
                    mInFX.Assign((MoveInFX)Obj);
                    return mInFX;
                case FXType.ftDisMove:
                    MoveOutFX mOutFX = new MoveOutFX(Obj.GetOwnerSprite());
                    mOutFX.Assign((MoveOutFX)Obj);
                    return mOutFX;
                case FXType.ftFade:
                    FadeFX fFX = new FadeFX(Obj.GetOwnerSprite());
                    fFX.Assign((FadeFX)Obj);
                    return fFX;
                case FXType.ftRotate:
                    RotateFX rFX = new RotateFX(Obj.GetOwnerSprite());
                    rFX.Assign((RotateFX)Obj);
                    return rFX;
                case FXType.ftScale:
                    ScaleFX sFX = new ScaleFX(Obj.GetOwnerSprite());
                    sFX.Assign((ScaleFX)Obj);
                    return sFX;
                case FXType.ftHold:
                    HoldFX hFX = new HoldFX(Obj.GetOwnerSprite());
                    hFX.Assign((HoldFX)Obj);
                    return hFX;
                case FXType.ftSparkleIn:
                    SparkleInFX spInFX = new SparkleInFX(Obj.GetOwnerSprite());
                    spInFX.Assign((SparkleInFX)Obj);
                    return spInFX;
                case FXType.ftCroll:
                    CrollFX cFX = new CrollFX(Obj.GetOwnerSprite());
                    cFX.Assign((CrollFX)Obj);
                    return cFX;
                case FXType.ftMoveTo:
                    MoveToFX mToFX = new MoveToFX(Obj.GetOwnerSprite());
                    mToFX.Assign((MoveToFX)Obj);
                    return mToFX;
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Builds an effect in its default state bound to Sprite; LoadFromStream then fills it from
        /// the stream. Types with no case give null.
        /// </summary>
        public FXObject CreateFXObject(SpriteObject Sprite, FXType type)
        {
            switch ( type )
            {
                case FXType.ftAppMove:
                    MoveInFX moveIn = new MoveInFX(Sprite);
                    return moveIn;
                case FXType.ftDisMove:
                    MoveOutFX moveOut = new MoveOutFX(Sprite);
                    return moveOut;
                case FXType.ftFade:
                    FadeFX fade = new FadeFX(Sprite);
                    return fade;
                case FXType.ftRotate:
                    RotateFX rotate = new RotateFX(Sprite);
                    return rotate;
                case FXType.ftScale:
                    ScaleFX scale = new ScaleFX(Sprite);
                    return scale;
                case FXType.ftHold:
                    HoldFX hold = new HoldFX(Sprite);
                    return hold;
                case FXType.ftMoveTo:
                    MoveToFX moveTo = new MoveToFX(Sprite);
                    return moveTo;
                case FXType.ftSparkleIn:
                    SparkleInFX spInFX = new SparkleInFX(Sprite);
                    return spInFX;
                case FXType.ftCroll:
                    CrollFX cFX = new CrollFX(Sprite);
                    return cFX;
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Plain ArrayList indexing: an index out of range throws ArgumentOutOfRangeException.
        /// </summary>
        public FXObject GetAppearFX(int index)
        {
            return (FXObject)AppearFXArray[index];
        }
        public FXObject GetDisappearFX(int index)
        {
            return (FXObject)DisappearFXArray[index];
        }
        public void ClearEffects()
        {
            AppearFXArray.Clear();
            DisappearFXArray.Clear();
        }
        /// <summary>
        /// Sorts an effect into a list by kind. A fade or scale whose value rises goes to the
        /// appear list; one that falls or stays equal goes to the disappear list. For example,
        /// opacity 0 to 100 appears and 100 to 0 disappears. ftHold and any type without a case are
        /// dropped and added to neither list.
        /// </summary>
        public void AddEffect(FXObject Obj)
        {
            switch ( Obj.effType )
            {
                case FXType.ftAppMove:
                    AddAppearFX(Obj);
                    break;

                case FXType.ftFade:
                    FadeFX FFX = (FadeFX)Obj;
                    if ( FFX.startOpacity < FFX.endOpacity )
                        AddAppearFX(Obj);
                    else
                        AddDisappearFX(Obj);
                    break;

                case FXType.ftDisMove:
                    AddDisappearFX(Obj);
                    break;

                case FXType.ftScale:
                    ScaleFX SFX = (ScaleFX)Obj;
                    if ( SFX.StartFactor < SFX.EndFactor )
                        AddAppearFX(Obj);
                    else
                        AddDisappearFX(Obj);
                    break;

                case FXType.ftMoveTo:
                    AddAppearFX(Obj);
                    break;

                case FXType.ftRotate:
                    AddAppearFX(Obj);
                    break;

                case FXType.ftSparkleIn:
                    AddAppearFX(Obj);
                    break;

                case FXType.ftCroll:
                    AddAppearFX(Obj);
                    break;					
            }		
        }
        /// <summary>
        /// Runs the same walk as AddAppearFX but only reports. It returns the index of an
        /// equal-ordered entry of type ftNone or ftSparkleIn, and -1 once Obj would sort before an
        /// entry or the list ends.
        /// </summary>
        public int GetAppearFX(FXObject Obj)
        {
            if ( AppearFXArray.Count == 0 )
                return(-1);
            else
            {
                for ( int x = 0; x < AppearFXArray.Count; x++ )
                {
                    // Negative means Obj belongs before entry x; zero means the two share an
                    // order.
                    int Order = Obj.CompareFXOrder(Obj,GetAppearFX(x));
                    if ( ((GetAppearFX(x).effType == FXType.ftNone) || 
                        (GetAppearFX(x).effType == FXType.ftSparkleIn)) && (Order == 0) )
                        return(x);
                    if ( Order < 0 )
                    {
                        return(-1);
                    }
                }
                return(-1);
            }
        }
        /// <summary>
        /// Insertion sort. Obj goes before the first entry it precedes, so it lands after entries
        /// it ties with. If the compares with entries 0 and 1 give 1 and -1, Obj lands at index 1.
        /// The insert is skipped when an equal-ordered ftNone or ftSparkleIn entry is reached
        /// first.
        /// </summary>
        public void AddAppearFX(FXObject Obj)
        {
            if ( AppearFXArray.Count == 0 )
                AppearFXArray.Add(Obj);
            else
            {
                for ( int x = 0; x < AppearFXArray.Count; x++ )
                {
                    int Order = Obj.CompareFXOrder(Obj,GetAppearFX(x));
                    if ( ((GetAppearFX(x).effType == FXType.ftNone) || 
                        (GetAppearFX(x).effType == FXType.ftSparkleIn)) && (Order == 0) )
                        return;
                    if ( Order < 0 )
                    {
                        AppearFXArray.Insert(x,Obj);
                        return;
                    }
                }
                AppearFXArray.Add(Obj);
            }
        }
        /// <summary>
        /// Only the upper bound is checked, so a negative index still throws.
        /// </summary>
        public void RemoveAppearFXAt(int index)
        {
            if ( index >= AppearFXArray.Count )
                return;
            AppearFXArray.RemoveAt(index);
        }
        public void RemoveDisappearFXAt(int index)
        {
            if ( index >= DisappearFXArray.Count )
                return;
            DisappearFXArray.RemoveAt(index);
        }
        /// <summary>
        /// Same ordering as AddAppearFX, but the entries that block an equal-ordered insert are
        /// ftDisMove and ftSparkleOut.
        /// </summary>
        public void AddDisappearFX(FXObject Obj)
        {
            if ( DisappearFXArray.Count == 0 )
                DisappearFXArray.Add(Obj);
            else
            {
                for ( int x = 0; x < DisappearFXArray.Count; x++ )
                {
                    int Order = Obj.CompareFXOrder(Obj,GetDisappearFX(x));
                    if ( ((GetDisappearFX(x).effType == FXType.ftDisMove) ||
                        (GetDisappearFX(x).effType == FXType.ftSparkleOut)) && (Order == 0) )
                        return;	
                    if ( Order < 0 )
                    {
                        DisappearFXArray.Insert(x,Obj);
                        return;
                    }
                }
                DisappearFXArray.Add(Obj);
            }
        }
        /// <summary>
        /// Copies geometry and the centre as stored, shares DrawObj and Owner by reference, and
        /// deep-copies every effect. WorkBitmap and TempBm keep their own contents.
        /// </summary>
        public void Assign(SpriteObject Value)
        {
            this.exWidth = Value.exWidth;
            this.exHeight = Value.exHeight;
            this.X = Value.X;
            this.Y = Value.Y;
            this.CX = Value.CX;
            this.CY = Value.CY;
            this.Angle = Value.Angle;
            this.DrawObj = Value.DrawObj;
            this.Owner = Value.Owner;
            AppearFXArray.Clear();
            DisappearFXArray.Clear();
            // Each clone is re-owned by this sprite, so it drives this sprite and not the source.
            for ( int x = 0; x < Value.AppearFXArray.Count; x++ )
            {
                FXObject tempFX = NewFXObject((FXObject)Value.AppearFXArray[x]);
                AppearFXArray.Add(tempFX);
                ((FXObject)AppearFXArray[x]).Owner = this;
            }		
            for ( int x = 0; x < Value.DisappearFXArray.Count; x++ )
            {
                FXObject tempFX = NewFXObject((FXObject)Value.DisappearFXArray[x]);
                DisappearFXArray.Add(tempFX);
                ((FXObject)DisappearFXArray[x]).Owner = this;
            }		
            this.SaveFXFlag = Value.SaveFXFlag;
        }
        /// <summary>
        /// Record layout: X, Y, width and height as Int32 with fractions dropped, Angle as a 4-byte
        /// float, the drawable's index in the owner, then a count and the appear effects, then a
        /// count and the disappear effects. Effects write straight to S between the writer's own
        /// values.
        /// </summary>
        public void WriteToStream(Stream S)
        {
            BinaryWriter B = new BinaryWriter(S);
            B.Write((int)this.X);
            B.Write((int)this.Y);		
            B.Write((int)this.exWidth);
            B.Write((int)this.exHeight);
            B.Write(Angle);

            // Needs Owner set and DrawObj present in the owner's list; LoadFromStream maps the
            // index back.
            int ObjX = Owner.GetDrawObjectIndex(this.DrawObj);
            B.Write(ObjX);

            B.Write(this.AppFXCount);
            for ( int x = 0; x < this.AppFXCount; x++ )
            {
                FXObject aFX = (FXObject)AppearFXArray[x];
                aFX.WriteToStream(S);
            }

            B.Write(this.DisFXCount);
            for ( int x = 0; x < this.DisFXCount; x++ )
            {
                FXObject aFX = (FXObject)DisappearFXArray[x];
                aFX.WriteToStream(S);
            }
        }
        /// <summary>
        /// Reads the layout WriteToStream writes and clears both lists first. A non-negative
        /// objIndex overrides the stored drawable index, and objIndex always returns the stored
        /// one. Stored 3 with objIndex -1 uses drawable 3 and returns 3; stored 3 with objIndex 5
        /// uses drawable 5 and returns 3.
        /// </summary>
        public void LoadFromStream(Stream S, ref int objIndex)
        {
            AppearFXArray.Clear();
            DisappearFXArray.Clear();

            BinaryReader B = new BinaryReader(S);
            X = B.ReadInt32();
            Y = B.ReadInt32();
            exWidth = B.ReadInt32();
            exHeight = B.ReadInt32();
            // Recomputes the centre from the loaded size instead of reading it.
            UpdateCenter();
            // Converts the four bytes that BinaryWriter wrote for the float Angle.
            byte[] tempdata = B.ReadBytes(4);
            Angle = System.BitConverter.ToSingle(tempdata,0);

            int i = B.ReadInt32();
            int newX = i;	
            if ( objIndex >= 0 )
                i = objIndex;
            objIndex = newX;
            DrawObj = Owner.GetDrawObject(i);

            FXType tmpT;
            int x = B.ReadInt32();
            for ( int idx = 0; idx < x; idx++ )
            {
                // Peeks at the 2-byte type, then seeks back so the effect's own loader reads its
                // whole record. This needs a seekable stream.
                tmpT = (FXType)B.ReadInt16();
                S.Seek(-2,SeekOrigin.Current);
                FXObject feft = CreateFXObject(this,tmpT);
                feft.LoadFromStream(S);
                AppearFXArray.Add(feft);
            }
            int y = B.ReadInt32();
            for ( int idx=0; idx < y; idx++ )
            {
                tmpT = (FXType)B.ReadInt16();
                S.Seek(-2,SeekOrigin.Current);
                FXObject feft = CreateFXObject(this,tmpT);
                feft.LoadFromStream(S);
                DisappearFXArray.Add(feft);
            }
        }
        /// <summary>
        /// Prepares playback. It copies the drawable's bitmap into WorkBitmap, resets every effect
        /// and clears the Started and Done flags. It then starts each ftAppMove, the first ftScale,
        /// and any fade or SparkleIn whose effStart is lower than every earlier one of its kind.
        /// Other kinds are left unstarted. Exceptions are logged and swallowed, so the sprite may
        /// be left partly prepared.
        /// </summary>
        public void StartAppear()
        {
            try
            {
                int appearSpriteEnd = 1000000;
                int appearOtherEnd = 1000000;
                WorkBitmap.Assign(DrawObj.GetBitmap() );
                for ( int x = 0; x < AppearFXArray.Count; x++ )
                {
                    FXObject aFX = (FXObject)AppearFXArray[x];
                    aFX.Reset();
                }
                for ( int x = 0; x < DisappearFXArray.Count; x++ )
                {
                    FXObject aFX = (FXObject)DisappearFXArray[x];
                    aFX.Reset();
                }
                bool scaleDone = false;
                for ( int x = 0; x < AppearFXArray.Count; x++ )
                {
                    FXObject aFX = (FXObject)AppearFXArray[x];
                    aFX.Started = false;
                    aFX.Done = false;
                    switch ( aFX.effType )
                    {
                        case FXType.ftAppMove:
                            aFX.StartFX();
                            break;
                        case FXType.ftFade:
                            FadeFX aFXf = (FadeFX)aFX;
                            // List order matters here: fades at 500 then 200 both start, but at
                            // 200 then 500 only the first starts.
                            if ( aFX.effStart < appearOtherEnd )
                            {
                                aFX.StartFX();
                                appearOtherEnd = aFX.effStart;
                            }
                            break;
                        case FXType.ftScale:
                            if ( !scaleDone )
                                aFX.StartFX();
                            scaleDone = true;
                            break;
                        case FXType.ftSparkleIn:
                            if ( aFX.effStart < appearSpriteEnd )
                            {
                                aFX.StartFX();
                                appearSpriteEnd = aFX.effStart;
                            }
                            break;
                        case FXType.ftDisMove:
                            break;
                    }
                }
                // Disappear effects are only flagged here; none is started.
                for ( int x = 0; x < DisappearFXArray.Count; x++ )
                {
                    FXObject aFX = (FXObject)DisappearFXArray[x];
                    aFX.Started = false;
                    aFX.Done = false;
                }
            }
            catch ( Exception ex )
            {
                EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message,EventLog.EventLogItem.LogType.Error,ex.StackTrace,ex.Source));
            }
        }
        /// <summary>
        /// Advances every unfinished effect. The non-short-circuit &amp;= keeps later effects
        /// running even after one returns false. The result is true only if every call returned
        /// true, or if no effect was left to advance.
        /// </summary>
        public Boolean AppearNext(long ticks)
        {
            Boolean result = true;		
            for ( int x = 0; x < AppearFXArray.Count; x++ )
            {
                FXObject aFX = (FXObject)AppearFXArray[x];
                if ( !aFX.Done )
                    result &= aFX.ContinueFX(ticks);
            }
            return(result);
        }
		
        public Boolean DisappearNext(long ticks)
        {
            Boolean result = true;		
            for ( int x = 0; x < DisappearFXArray.Count; x++ )
            {
                FXObject aFX = (FXObject)DisappearFXArray[x];
                if ( !aFX.Done )
                    result &= aFX.ContinueFX(ticks);
            }
            return(result);
        }
        /// <summary>
        /// Rewinds animated drawables to their first frame; other drawables are unchanged.
        /// </summary>
        public void StartSprite()
        {
            AnimateObject aObj = DrawObj as AnimateObject;
            if ( aObj != null )
                aObj.FirstFrame();
        }
        public RectangleF GetSpriteRect()
        {
            RectangleF r = new RectangleF();
            r.X = X;
            r.Y = Y;
            r.Width = exWidth;
            r.Height = exHeight;
            return(r);
        }
        /// <summary>
        /// With no rotation, WorkBitmap is stretched into the sprite rectangle. Otherwise it is
        /// stretched into TempBm at the sprite's size, then TempBm is drawn rotated about CX,CY at
        /// X,Y.
        /// </summary>
        public void DrawTo(JBitmap bm32)
        {
            RectangleF Rs = new RectangleF(0,0,WorkBitmap.Width,WorkBitmap.Height);			
            RectangleF Rd = this.GetSpriteRect();
            if ( Angle%360 == 0 )
                WorkBitmap.DrawTo(bm32,Rd,Rs);
            else
            {
                if ( TempBm == null )
                    TempBm = new JBitmap();
                // When the sizes differ the second resize wins: with a 100x50 WorkBitmap and a
                // 200x100 sprite, TempBm ends at 200x100.
                if ( (TempBm.Width != WorkBitmap.Width) || (TempBm.Height != WorkBitmap.Height) )
                    TempBm.SetWidthHeight(WorkBitmap.Width, WorkBitmap.Height);
                if ( (TempBm.Width != Rd.Width ) || (TempBm.Height != Rd.Height) )
                    TempBm.SetWidthHeight(Rd.Width,Rd.Height);
                TempBm.Clear(Color.Transparent);
                RectangleF rx = new RectangleF(0,0,this.exWidth,this.exHeight);
                WorkBitmap.DrawTo(TempBm,rx,Rs);
                TempBm.DrawRotateTo(bm32,X,Y,CX,CY,Angle);
            }
        }
        /// <summary>
        /// Drawables that are not animated always count as finished.
        /// </summary>
        public bool EndOfImage()
        {
            AnimateObject aObj = DrawObj as AnimateObject;
            if ( aObj != null )
            {
                return (aObj.EndOfFrame());
            }
            return (true);
        }
        public long GetFrameTicks()
        {
            return Owner.GetFrameTicks();
        }
        /// <summary>
        /// Returns the latest effStart plus effLength among disappear effects, or 0 for an empty
        /// list. Effects at (100,400) and (300,100) end at 500 and 400, so it returns 500.
        /// </summary>
        public long GetDissapearEnd()
        {
            int Start = -1;
            int End = 0;
            int TempEnd;
            for ( int x = 0; x < DisappearFXArray.Count; x++ )
            {
                if ( Start == -1 )
                    Start = ((FXObject)DisappearFXArray[x]).effStart;
                if ( Start > ((FXObject)DisappearFXArray[x]).effStart )
                    Start = ((FXObject)DisappearFXArray[x]).effStart;
                TempEnd = ((FXObject)DisappearFXArray[x]).effStart + ((FXObject)DisappearFXArray[x]).effLength;
                if ( End < TempEnd )
                    End = TempEnd;
            }
            return(End);
        }
        /// <summary>
        /// Same computation over the appear effects.
        /// </summary>
        public long GetAppearEnd()
        {
            int Start = 0;
            int End = 0;
            int TempEnd;
            for ( int x = 0; x < AppearFXArray.Count; x++ )
            {
                if ( Start > ((FXObject)AppearFXArray[x]).effStart )
                    Start = ((FXObject)AppearFXArray[x]).effStart;
                TempEnd = ((FXObject)AppearFXArray[x]).effStart + ((FXObject)AppearFXArray[x]).effLength;
                if ( End < TempEnd )
                    End = TempEnd;
            }
            return(End);
        }
        /// <summary>
        /// Refreshes WorkBitmap on each tick by drawable type. A shape with a video fill renders
        /// the frame at the frame ticks and copies the rebuilt bitmap. Artistic text always
        /// receives the temperature and redraws when it has a video fill or tokens. Plain text
        /// redraws only when flagged.
        /// </summary>
        public void NextImage()
        {
            if ( DrawObj.GetDrawObjectType() == DrawObject.DrawObjectType.dtShape)
            {
                ShapeObject so = (ShapeObject)DrawObj;
                if ( so != null )
                {
                    if ( so.Fill.Video != null )
                    {
                        so.Fill.Video.RenderFrame(GetFrameTicks());
                        so.PrepareBitmap();
                        so.CopyTo(WorkBitmap);
                    }
                }
            }
            if ( DrawObj.GetDrawObjectType() == DrawObject.DrawObjectType.dtArtisticText )
            {
                ArtisticTextObject ato = (ArtisticTextObject)DrawObj;
                if ( ato != null )
                {
                    ato.SetTempC(Owner.Owner.TemperatureC);
                    {
                        if ( ato.Fill.Video != null )
                        {
                            // Clears to transparent first so the old text does not show through.
                            WorkBitmap.Clear(Color.FromArgb(0, 0, 0, 0));
                            ato.Fill.Video.RenderFrame(GetFrameTicks());
                            ato.PrepareBitmap();
                            ato.GetBitmap().DrawTo(WorkBitmap);
                        }
                        else if ( ato.hasTokens )
                        {
                            WorkBitmap.Clear(Color.FromArgb(0,0,0,0));
                            ato.PrepareBitmap();
                            ato.GetBitmap().DrawTo(WorkBitmap);
                        }
                    }
                }
            }
            else if ( DrawObj.GetDrawObjectType() == DrawObject.DrawObjectType.dtText)
            {
                TextObject to = (TextObject)DrawObj;
                if ( to != null)
                {
                    // Marks a redraw only when the temperature changed, which avoids re-rendering
                    // on every tick.
                    if ( to.GetTempC() != Owner.Owner.TemperatureC )
                    {
                        to.SetTempC(Owner.Owner.TemperatureC);
                        to.redraw = true;
                    }
                    // Called on each tick whether or not a redraw follows.
                    to.PrepareBitmap();

                    if ( to.redraw )
                    {
                        WorkBitmap.Clear(Color.FromArgb(0, 0, 0, 0));
                        to.RenderStaticFrame();
                        to.GetBitmap().DrawTo(WorkBitmap);
                        // Clearing the flag stops the next tick from rendering again.
                        to.redraw = false;
                    }
                }
            }
        }
    }
}
