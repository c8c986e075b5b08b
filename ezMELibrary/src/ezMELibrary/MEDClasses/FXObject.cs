/*
 * Drives timed sprite effects. Each FXObject holds an effect type, a start offset and a length,
 * and a caller moves it forward by passing elapsed ticks to ContinueFX. MoveInFX slides its owner
 * sprite from just outside the frame to where the sprite stood. MoveOutFX slides it from where it
 * stood to just outside the frame. ContinueFX calls StartFX on the first tick at or after the
 * start offset, and StartFX captures the sprite's position at that moment, so the sprite must be
 * placed before that tick. Subclasses serialise their own fields after the base fields, so loading
 * must use the same subclass that wrote the record.
 */
using System;
using System.IO;

namespace ezMELibrary.MEDClasses
{
  public class FXObject
  {
    /// <summary>
    /// Written as a 16-bit value by WriteToStream; subclasses check it in LoadFromStream to reject
    /// records of another effect type.
    /// </summary>
    public FXType effType;
    /// <summary>
    /// Length and start offset are in thousandths of the Duration/StartTime unit, and in the same
    /// unit as the ticks passed to ContinueFX; for example StartTime 1.5 stores 1500.
    /// </summary>
    public int effLength;
    public int effStart;
    internal SpriteObject Owner;
    /// <summary>
    /// StartFX resets these to zero and to the owner's frame ticks.
    /// </summary>
    internal long FXTicks;
    internal long FXStartTicks;

    public float Duration
    {
        get { return effLength/1000f; }
        // Rounds to the nearest thousandth: 0.25 becomes 250, and values under 0.0005 become 0.
        set { effLength = (int) Math.Round(value*1000); }
    }

    public float StartTime
    {
        get { return effStart/1000f; }
        set { effStart = (int)Math.Round(value*1000); }
    }

    /// <summary>
    /// Snapshot of the owner's geometry filled by Reset; these stay zero until Reset runs with an
    /// owner.
    /// </summary>
    public float OrigX = 0;
    public float OrigY = 0;
    public float OrigW = 0;
    public float OrigH = 0;

    public bool Started = false;
    public bool Done = false;

    public FXObject(SpriteObject sprite)
    {
      	Owner = sprite;
      	effType = FXType.ftNone;
      	effLength = 1000;
      	effStart = 0;
    }

    public void Reset()
    {
      	// Without an owner the snapshot keeps its previous values.
      	if (Owner == null)
        	return;
      	OrigX = Owner.X;
      	OrigY = Owner.Y;
      	OrigW = Owner.exWidth;
      	OrigH = Owner.exHeight;
    }
    
    public SpriteObject GetOwnerSprite()
    {
    	return Owner;
    }

    /// <summary>
    /// Copies type and timing and shares the same owner reference, so both effects then act on one
    /// sprite; Started, Done and the Orig values are not copied.
    /// </summary>
    public void Assign(FXObject value)
    {
      	effType = value.effType;
      	effLength = value.effLength;
      	effStart = value.effStart;
      	Owner = value.Owner;
    }
  
    /// <summary>
    /// Reads the 10-byte base record: a 16-bit type, then length and start as 32-bit ints. The
    /// reader is not disposed, so S stays open for a subclass to read its own fields next.
    /// </summary>
    public virtual void LoadFromStream(System.IO.Stream S)
    {
    	BinaryReader TempRdr = new BinaryReader(S);
      	effType = (FXType)TempRdr.ReadInt16();
      	effLength = TempRdr.ReadInt32();
      	effStart = TempRdr.ReadInt32();
    }

    /// <summary>
    /// Writes the same 10 bytes in the order LoadFromStream reads them; the writer is not disposed,
    /// so subclasses can append to S.
    /// </summary>
    public virtual void WriteToStream(System.IO.Stream S)
    {
      	BinaryWriter TempWriter = new BinaryWriter(S);
      	TempWriter.Write((short)effType);
      	TempWriter.Write(effLength);
      	TempWriter.Write(effStart);
    }

    /// <summary>
    /// Needs a non-null Owner. Done is cleared so a finished effect can run again; Started is left
    /// to the subclass.
    /// </summary>
    public virtual void StartFX()
    {
      	FXTicks = 0;
      	FXStartTicks = Owner.GetFrameTicks();
      	Done = false;
    }

    /// <summary>
    /// The base effect moves nothing and reports that it has not reached its end.
    /// </summary>
    public virtual bool ContinueFX(long ticks)
    {
        return false;
    }

    /// <summary>
    /// Orders effects by position in FXProcessOrder; a type not in the list (ftNone) counts as
    /// position zero, the same as ftSparkleIn.
    /// </summary>
    public int CompareFXOrder(FXObject fx1, FXObject fx2)
    {
      	int v1 = 0; int v2 = 0;
      	for (int i = 0; i < FXProcessOrder.Length; i++)
      	{
        	if (fx1.effType == FXProcessOrder[i])
        	{
          		v1 = i;
          		break;
        	}
      	}
      	for (int i = 0; i < FXProcessOrder.Length; i++)
      	{
        	if (fx2.effType == FXProcessOrder[i])
        	{
          		v2 = i;
          		break;
        	}
      	}
      	// Negative when fx1 sorts first; ftScale at 1 against ftFade at 5 gives -4. Only the two
      	// arguments are read, not this instance.
      	return v1 - v2;
    }

    /// <summary>
    /// An effect type's index in this array is its rank in CompareFXOrder.
    /// </summary>
    static private FXType[] FXProcessOrder = 
      new FXType[]{FXType.ftSparkleIn, FXType.ftScale, 
        FXType.ftRotate, FXType.ftAppMove, 
        FXType.ftDisMove, FXType.ftFade, FXType.ftHold, 
        FXType.ftMoveTo, FXType.ftCroll};
  }
  
  public class MoveInFX : FXObject
  {
    /// <summary>
    /// Start is just outside the frame, and end is where the sprite stood when StartFX ran.
    /// </summary>
    private float StartX;
    private float StartY;
    private float EndX;
    private float EndY;
    public MoveTypes MoveType;
    
    public MoveTypes Direction
    {
		get
		{
			return MoveType;
		}
		set
		{
			MoveType = value;
		}
    }
    
    /// <summary>
    /// Defaults to ftAppMove, which LoadFromStream requires, and to a left-to-right slide.
    /// </summary>
    public MoveInFX(SpriteObject Owner) : base(Owner)
    {
      	effType = FXType.ftAppMove;
      	MoveType = MoveTypes.LeftToRight;
    }

    public void Assign(MoveInFX Value)
    {
      	base.Assign(Value);
      	MoveType = Value.MoveType;
    }
    
    public override string ToString()
    {
    	string Result = "Move In";
    	return Result;
    }
    
    /// <summary>
    /// Example: a sprite at X 100 with exWidth 50 and LeftToRight gets StartX -50 and EndX 100, and
    /// is moved to -50 at once. RightToLeft and BottomToTop start at the frame's width or height,
    /// just past its right or bottom edge.
    /// </summary>
    public override void StartFX()
    {
      	float W, H;
      	base.StartFX();
      	W = Owner.exWidth;
      	H = Owner.exHeight;
      	StartX = EndX = Owner.X;
      	StartY = EndY = Owner.Y;
      	switch (MoveType)
      	{
        	case MoveTypes.LeftToRight:
          		StartX = -Owner.exWidth;
	  			break;
        	case MoveTypes.TopToBottom:
          		StartY = -Owner.exHeight;
	  			break;
        	case MoveTypes.RightToLeft:
          		StartX = Owner.OwnerFrame().GetWidth();
	  			break;
        	case MoveTypes.BottomToTop:
          		StartY = Owner.OwnerFrame().GetHeight();
	  			break;
      	}
      	Owner.X = StartX;
      	Owner.Y = StartY;
      	Started = true;
    }

    public override bool ContinueFX(long ticks)
    {
        bool Result = false;
        float DPos;
        // Before the start offset nothing moves and the sprite stays where it is.
        if (ticks < effStart)
            return false;
        // Past the end, progress is pinned to 1 and Done is set, so the last call lands exactly on
        // the end position.
        if (ticks > effStart + effLength)
        {
            Done = true;
            DPos = 1F;
        }
        else
            DPos = (ticks - effStart)/(float) effLength;
        // The first call past the start offset starts the effect, which snaps the sprite off-frame
        // and fixes the end position from where it stood.
        if (!Started)
            StartFX();
        // Example: effStart 1000, effLength 2000 and ticks 2000 give DPos 0.5; with StartX -50 and
        // EndX 100 the sprite is placed at X 25.
        switch (MoveType)
        {
        	case MoveTypes.LeftToRight:
          		Owner.X = StartX + (EndX - StartX)*DPos;
          		// The clamp stops the sprite from passing its end. Reaching the end exactly
          		// returns true, even on the tick where Done is not yet set.
          		if (Owner.X > EndX)
            		Owner.X = EndX;
          		if (Owner.X == EndX)
            		return true;
          		break;
        	case MoveTypes.TopToBottom:
          		Owner.Y = StartY + (EndY - StartY)*DPos;
          		if (Owner.Y > EndY)
            		Owner.Y = EndY;
	  			if (Owner.Y == EndY)
	    			return true;
	  			break;
        	case MoveTypes.RightToLeft:
          		Owner.X = StartX + (EndX - StartX)*DPos;
          		if (Owner.X < EndX)
		        	Owner.X = EndX;
	  			if (Owner.X == EndX)	
	    			return true;
	  			break;
        	case MoveTypes.BottomToTop:
          		Owner.Y = StartY + (EndY - StartY)*DPos;
		        if (Owner.Y < EndY)
	    	    	Owner.Y = EndY;
	  			if (Owner.Y == EndY)	
	    			return true;
	  			break;
    	}
    	return Result;
    }

    /// <summary>
    /// A record of another type throws after its base fields have been read, which leaves S past
    /// them.
    /// </summary>
    public override void LoadFromStream(System.IO.Stream S)
    {
    	base.LoadFromStream(S);
    	if (effType != FXType.ftAppMove)
      		throw new Exception("Not a DisappearMoveFX Object");
      	BinaryReader TempRdr = new BinaryReader(S);
      	MoveType = (MoveTypes)TempRdr.ReadByte();
    }

    /// <summary>
    /// Appends one direction byte after the base 10 bytes, 11 bytes in all.
    /// </summary>
    public override void WriteToStream(System.IO.Stream S)
    {
      base.WriteToStream(S);
      BinaryWriter TempWriter = new BinaryWriter(S);
      TempWriter.Write((byte)MoveType);
    }
  }

  public class MoveOutFX : FXObject
  {
    /// <summary>
    /// Start is where the sprite stood when StartFX ran, and end is just outside the frame.
    /// </summary>
    private float StartX;
    private float StartY;
    private float EndX;
    private float EndY;
    public MoveTypes MoveType;
    
    public MoveTypes Direction
    {
		get
		{
			return MoveType;
		}
		set
		{
			MoveType = value;
		}
    }
    
    public MoveOutFX(SpriteObject Owner) : base(Owner)
    {
      	effType = FXType.ftDisMove;
      	MoveType = MoveTypes.RightToLeft;
    }

    public void Assign(MoveOutFX Value)
    {
      	base.Assign(Value);
      	MoveType = Value.MoveType;
    }

    public override string ToString()
    {
    	string Result = "Move Out";
    	return Result;
    }
    
    /// <summary>
    /// Example: a sprite at X 100 with exWidth 50 and RightToLeft gets EndX -50, fully past the
    /// left edge; LeftToRight ends at the frame width.
    /// </summary>
    public override void StartFX()
    {
      	float FrameW, FrameH;
      
      	base.StartFX();
      	FrameW = Owner.OwnerFrame().GetWidth();
      	FrameH = Owner.OwnerFrame().GetHeight();
      	StartX = EndX = Owner.X;
      	StartY = EndY = Owner.Y;
	  	switch (MoveType)
      	{
    	    case MoveTypes.LeftToRight:
	      		EndX = FrameW;
          		break;
        	case MoveTypes.TopToBottom:
	      		EndY = FrameH;
          		break;
        	case MoveTypes.RightToLeft:
	      		EndX = -Owner.exWidth;
          		break;
        	case MoveTypes.BottomToTop:
	      		EndY = -Owner.exHeight;
          		break;
      	}
      	Owner.X = StartX;
      	Owner.Y = StartY;
      	Started = true;
      	Done = false;
    }

    public override bool ContinueFX(long ticks)
    {
        // Result is never changed, so this method always returns false and callers see completion
        // only through Done.
        bool Result = false;
        float DPos;
        if (ticks < effStart)
            return false;
        if (ticks > effStart + effLength)
        {
            Done = true;
            DPos = 1F;
        }
        else
            DPos = (ticks - effStart)/(float) effLength;
        if (!Started)
            StartFX();
        if (DPos < 0) DPos = 0;
        switch (MoveType)
        {
        	case MoveTypes.LeftToRight:
          		Owner.X = StartX + (EndX - StartX)*DPos;
          		break;
        	case MoveTypes.TopToBottom:
          		Owner.Y = StartY + (EndY - StartY)*DPos;
          		break;
        	case MoveTypes.RightToLeft:
          		// This is the same line as the other cases, written the other way: StartX 100,
          		// EndX -50 and DPos 0.5 put the sprite at X 25.
          		Owner.X = StartX - (StartX - EndX)*DPos;
          		break;
        	case MoveTypes.BottomToTop:
          		Owner.Y = StartY + (EndY - StartY)*DPos;
          		break;
    	}
    	return Result;
    }

    public override void LoadFromStream(System.IO.Stream S)
    {
    	base.LoadFromStream(S);
    	if (effType != FXType.ftDisMove)
      		throw new Exception("Not a DisappearMoveFX Object");
      	BinaryReader TempRdr = new BinaryReader(S);
      	MoveType = (MoveTypes) TempRdr.ReadByte();
    }

    public override void WriteToStream(System.IO.Stream S)
    {
      base.WriteToStream(S);
      BinaryWriter TempWriter = new BinaryWriter(S);
      TempWriter.Write((byte)MoveType);
    }
  }
}
