/*
 * Keeps a ring of up to MaxCount undo snapshots as numbered binary files in an Undo subfolder, so
 * edits to a movie can be rolled back newest first. Each AddUndo overload writes one file at slot
 * Index. The file holds a leading UndoType byte, the current frame and sprite indices for most
 * types, and then the serialized frames, objects or sprite. Only when the write succeeds does it
 * call NewUndo to advance Index and Count. Undo reads the slot just before Index, dispatches on
 * the type byte to load the data back into the given movie, returns the stored indices through its
 * ref parameters, and then steps the ring back with RemoveLastUndo.
 */
using System;
using ezMELibrary;
using System.IO;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// All about MED undos.
    /// </summary>
    public class UndoManager
    {
        FrameObject frame;
        /// <summary>
        /// Number of usable undo snapshots, never above MaxCount; Undo does nothing when it is 0.
        /// </summary>
        public int Count = 0;
        public int MaxCount = 64;
        string UndoDir;
        int FrameIndex = -1;
        int SpriteIndex = -1;
        /// <summary>
        /// Ring slot the next snapshot is written to; the newest snapshot lives at Index - 1,
        /// wrapping to MaxCount - 1.
        /// </summary>
        int Index = 0;

        /// <summary>
        /// In: Directory of Undo files (in TEMP).
        /// </summary>
        /// <param name="dir"></param>
        public UndoManager(string dir)
        {
            // For dir "Temp" the folder becomes "Temp\Undo\"; a dir already ending in a backslash
            // gets no second one, and an empty dir gives the relative "Undo\".
            UndoDir = dir;
            if (UndoDir.Length > 0)
                if (UndoDir[UndoDir.Length - 1] != '\\')
                    UndoDir += '\\';
            UndoDir += "Undo\\";
            MEUtils.DirectoryCreate(UndoDir);
        }

        /// <summary>
        /// In: Frame, frame index & sprite index.
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="frmIndex"></param>
        /// <param name="sprIndex"></param>
        public void SetFrameData(FrameObject frm, int frmIndex, int sprIndex)
        {
            frame = frm;
            FrameIndex = frmIndex;
            SpriteIndex = sprIndex;
        }

        /// <summary>
        /// Clear Undo's.
        /// </summary>
        public void Clear()
        {
            // Only the counters are reset; the files stay on disk and are overwritten as new
            // snapshots start again from slot 0.
            Count = 0;
            Index = 0;
        }

        private void NewUndo()
        {
            // With MaxCount 64, the 64th snapshot moves Index from 63 back to 0 while Count stays
            // at 64, so the next snapshot overwrites the oldest file, UNDO0.TMP.
            Index++;
            if (Index >= MaxCount) Index = 0;
            Count++;
            if (Count > MaxCount) Count = MaxCount;
        }

        /// <summary>
        /// Remove the last undo.
        /// </summary>
        public void RemoveLastUndo()
        {
            if (Count == 0) return;
            // Steps back over the newest snapshot, the inverse of NewUndo; from Index 0 it wraps
            // to slot MaxCount - 1.
            Index--;
            if (Index < 0) Index = MaxCount - 1;
            Count--;
        }

        private string GetUndoFileName(int index)
        {
            // Slot 5 gives UNDO5.TMP inside UndoDir; the number is unpadded decimal.
            string fn = String.Format("{0}UNDO{1:d}.TMP", UndoDir, index);
            return fn;
        }

        // Try to create a specified file; if it fails, then return null.
        private FileStream CreateFile(string fileName)
        {
            FileStream stream = null;

            try
            {
                // FileMode.Create truncates a slot file left from an earlier lap of the ring, and
                // FileShare.None keeps other opens out while it is written; any failure yields
                // null, so the AddUndo overloads just skip the snapshot.
                stream = new FileStream(fileName, FileMode.Create,
                    FileAccess.Write, FileShare.None);
            }
            catch
            {
                return null;
            }
            return stream;
        }

        /// <summary>
        /// Save entire frame passed in; this would rarely be
        /// used unless a single frame were changed via a MEDLoader.
        /// In: Frame, current frame, current sprite.
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="currentFrame"></param>
        /// <param name="currentSprite"></param>
        public void AddUndo(FrameObject frm, int currentFrame, int currentSprite)
        {
            byte utype;
            // A failure here or in the writes below leaves Index and Count untouched, so the next
            // snapshot reuses the same slot.
            FileStream stream = CreateFile(GetUndoFileName(Index));
            if (stream == null) return;
            BinaryWriter bw = new BinaryWriter(stream);

            utype = (byte)UndoManager.UndoType.SingleFrame;

            try
            {
                // The type byte must come first because Undo reads it to decide how to parse the
                // rest.
                bw.Write(utype);

                //save CURRENT frame and sprite indices
                bw.Write(currentFrame);
                bw.Write(currentSprite);

                //write frame
                frm.WriteToStream(stream);
                // Header values go through bw and the frame goes straight to stream; both land in
                // the same FileStream in write order.
                stream.Close();
                stream = null;
                // NewUndo runs only after the file is complete, so a half-written file is never
                // counted.
                NewUndo();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// In:  Movie, frame index.
        /// </summary>
        /// <param name="movie"></param>
        /// <param name="currentFrame"></param>
        public void AddUndo(MovieObject movie, int currentFrame)
        {
            byte utype;
            int i;

            FileStream stream = CreateFile(GetUndoFileName(Index));
            if (stream == null) return;
            BinaryWriter bw = new BinaryWriter(stream);

            utype = (byte)UndoManager.UndoType.AllFrames;

            try
            {
                bw.Write(utype);

                //save CURRENT frame index
                bw.Write(currentFrame);

                //write # of frames
                i = movie.FrameCount;
                // The frame count tells Undo how many frames to read back after deleting the
                // movie's current ones.
                bw.Write(i);

                //for each frame, save entire frame.
                for (i = 0; i < movie.FrameCount; i++)
                    movie.GetFrame(i).WriteToStream(stream);

                stream.Close();
                stream = null;
                NewUndo();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// In:  DrawObjectManager
        /// </summary>
        /// <param name="objects"></param>
        public void AddUndo(DrawObjectManager objects)
        {
            byte utype;

            FileStream stream = CreateFile(GetUndoFileName(Index));
            if (stream == null) return;
            BinaryWriter bw = new BinaryWriter(stream);

            utype = (byte)UndoManager.UndoType.AllObjects;

            try
            {
                bw.Write(utype);

                // This type stores no frame or sprite indices, only the type byte and the object
                // manager.
                objects.WriteToStream(stream);

                stream.Close();
                stream = null;
                NewUndo();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// In:  DrawObject
        /// </summary>
        /// <param name="movie"></param>
        /// <param name="obj"></param>
        /// <param name="currentFrame"></param>
        /// <param name="currentSprite"></param>
        public void AddUndo(MovieObject movie, DrawObject obj, 
            int currentFrame, int currentSprite)
        {
            byte utype;

            FileStream stream = CreateFile(GetUndoFileName(Index));
            if (stream == null) return;
            BinaryWriter bw = new BinaryWriter(stream);

            utype = (byte)UndoManager.UndoType.SingleObject;

            try
            {
                bw.Write(utype);

                // The object's position in the current frame is saved so Undo can find the object
                // to load this data into.
                int index = movie.GetFrame(currentFrame).GetDrawObjectIndex(obj);

                //save CURRENT frame and sprite indices
                bw.Write(currentFrame);
                bw.Write(currentSprite);

                //write object index
                bw.Write(index);

                // Only shape, artistic text and text objects write a body; any other type leaves
                // the file with just the header.
                switch (obj.GetDrawObjectType())
                {
                    case DrawObject.DrawObjectType.dtShape:
                        ShapeObject s = (ShapeObject)obj;
                        s.WriteToStream(stream);
                        break;
                    case DrawObject.DrawObjectType.dtArtisticText:
                        ArtisticTextObject t = (ArtisticTextObject)obj;
                        t.WriteToStream(stream);
                        break;
                    case DrawObject.DrawObjectType.dtText:
                        TextObject tt = (TextObject)obj;
                        tt.WriteToStream(stream);
                        break;
                }
                stream.Close();
                stream = null;
                NewUndo();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// In:  Movie.
        /// </summary>
        /// <param name="movie"></param>
        /// <param name="objects"></param>
        /// <param name="currentFrame"></param>
        /// <param name="currentSprite"></param>
        public void AddUndo(MovieObject movie, DrawObjectManager objects,
            int currentFrame, int currentSprite)
        {
            byte utype;
            int i;

            FileStream stream = CreateFile(GetUndoFileName(Index));
            if (stream == null) return;
            BinaryWriter bw = new BinaryWriter(stream);

            utype = (byte)UndoManager.UndoType.EntireMovie;

            try
            {
                bw.Write(utype);

                //save CURRENT frame and sprite indices
                bw.Write(currentFrame);
                bw.Write(currentSprite);

                //write # of frames
                i = movie.FrameCount;
                // Layout after the type byte is frame index, sprite index, frame count, object
                // manager, then each frame; Undo reads EntireMovie back in exactly this order.
                bw.Write(i);

                //Save DrawObects.
                movie.DrawObjManager.WriteToStream(stream);

                //for each frame, save entire frame.
                for (i = 0; i < movie.FrameCount; i++)
                    movie.GetFrame(i).WriteToStream(stream);

                stream.Close();
                stream = null;
                NewUndo();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// In:  Sprite, frame index, sprite index, and object index in Sprite.
        /// </summary>
        /// <param name="sprite"></param>
        /// <param name="currentFrame"></param>
        /// <param name="currentSprite"></param>
        /// <param name="objectIndex"></param>
        public void AddUndo(SpriteObject sprite, int currentFrame, int currentSprite, int objectIndex)
        {
            byte utype;

            FileStream stream = CreateFile(GetUndoFileName(Index));
            if (stream == null) return;
            BinaryWriter bw = new BinaryWriter(stream);

            utype = (byte)UndoManager.UndoType.SingleSprite;

            try
            {
                bw.Write(utype);

                //save CURRENT frame and sprite indices
                bw.Write(currentFrame);
                bw.Write(currentSprite);

                //save object index
                objectIndex = sprite.OwnerFrame().GetDrawObjectIndex(sprite.DrawObj);
                // The objectIndex argument is replaced by the index of the sprite's draw object
                // within its owner frame before being written.
                bw.Write(objectIndex);

                //write sprite.
                sprite.WriteToStream(stream);

                stream.Close();
                stream = null;
                NewUndo();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Restore last undo.
        /// </summary>
        /// <param name="theMovie"></param>
        /// <param name="frameIndex"></param>
        /// <param name="spriteIndex"></param>
        /// <param name="objectIndex"></param>
        /// <returns>Type of Undo performed</returns>
        public UndoManager.UndoType Undo(
            MovieObject theMovie, 
            ref int frameIndex, ref int spriteIndex, ref int objectIndex)
        {
            // With nothing to undo it returns None without touching the movie or the ref
            // arguments.
            if (Count == 0) return UndoManager.UndoType.None;

            UndoManager.UndoType utype;
            int i, count;
            int index;
            FrameObject frame;
            DrawObject dobj;

            FileStream stream = null;

            // The newest snapshot is one slot behind Index; with Index 0 and MaxCount 64 this
            // reads UNDO63.TMP.
            index = Index - 1;
            if (index < 0) index = MaxCount - 1;

            try
            {
                stream = new FileStream
                    (GetUndoFileName(index),
                    FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch
            {
                // An unreadable file returns None and leaves Count as it is.
                return UndoManager.UndoType.None;
            }

            BinaryReader br = new BinaryReader(stream);

            // Each case reads the fields in the order its AddUndo overload wrote them.
            utype = (UndoManager.UndoType)br.ReadByte();
            switch (utype)
            {
                case UndoManager.UndoType.SingleFrame:
                    frameIndex = br.ReadInt32();
                    spriteIndex = br.ReadInt32();
                    frame = theMovie.GetFrame(frameIndex);
                    // Loads into the existing frame at the stored index, so that frame must still
                    // exist in the movie.
                    frame.LoadFromStream(stream);
                    break;
                case UndoManager.UndoType.AllFrames:
                    frameIndex = br.ReadInt32();
                    // The frames are then deleted from last to first so each DeleteFrame index
                    // stays valid, and count new frames are read and appended in saved order.
                    count = br.ReadInt32();

                    //delete all frames
                    for (i = theMovie.FrameCount - 1; i >= 0; i--)
                        theMovie.DeleteFrame(i);

                    //read in all frames
                    for (i = 0; i < count; i++)
                    {
                        frame = new FrameObject(theMovie);
                        frame.LoadFromStream(stream);
                        theMovie.AddFrame(frame);
                    }
                    break;
                // No indices follow the type byte here, so frameIndex, spriteIndex and objectIndex
                // keep the caller's values.
                case UndoManager.UndoType.AllObjects:
                    //frames link objects by index: read them back against the restored objects
                    MemoryStream frames = new MemoryStream();
                    for (i = 0; i < theMovie.FrameCount; i++)
                        theMovie.GetFrame(i).WriteToStream(frames);
                    //read in object manager
                    theMovie.DrawObjManager.LoadFromStream(stream);
                    // Rewinding the memory copy lets each frame reload exactly what it wrote a
                    // moment ago, in the same frame order.
                    frames.Position = 0;
                    for (i = 0; i < theMovie.FrameCount; i++)
                        theMovie.GetFrame(i).LoadFromStream(frames);
                    break;
                case UndoManager.UndoType.EntireMovie:
                    frameIndex = br.ReadInt32();
                    spriteIndex = br.ReadInt32();
                    // The count is used only after the object manager has been loaded, matching
                    // the write order of the EntireMovie snapshot.
                    count = br.ReadInt32();

                    //delete all frames
                    for (i = theMovie.FrameCount - 1; i >= 0; i--)
                        theMovie.DeleteFrame(i);

                    //read in object manager
                    theMovie.DrawObjManager.LoadFromStream(stream);

                    //read in all frames
                    for (i = 0; i < count; i++)
                    {
                        frame = new FrameObject(theMovie);
                        frame.LoadFromStream(stream);
                        theMovie.AddFrame(frame);
                    }
                    break;
                case UndoManager.UndoType.SingleSprite:
                    frameIndex = br.ReadInt32();
                    spriteIndex = br.ReadInt32();
                    objectIndex = br.ReadInt32();

                    // The stored sprite index picks the sprite in that frame; objectIndex goes in
                    // by ref, so the sprite's load may change the value returned to the caller.
                    frame = theMovie.GetFrame(frameIndex);
                    ((SpriteObject)frame.Sprites[spriteIndex]).LoadFromStream(
                        stream, ref objectIndex);
                    break;
                case UndoManager.UndoType.SingleObject:
                // The NoFill type is read exactly like SingleObject.
                case UndoManager.UndoType.SingleObjectNoFill:
                    frameIndex = br.ReadInt32();
                    spriteIndex = br.ReadInt32();
                    objectIndex = br.ReadInt32();

                    frame = theMovie.GetFrame(frameIndex);
                    // The object is looked up by the stored index in the movie's object manager,
                    // then reloaded, and its bitmap is rebuilt so the restored data is what gets
                    // drawn.
                    dobj = theMovie.DrawObjManager.GetObject(objectIndex);

                    switch (dobj.GetDrawObjectType())
                    {
                        case DrawObject.DrawObjectType.dtShape:
                            ShapeObject s = (ShapeObject)dobj;
                            s.LoadFromStream(stream);
                            s.PrepareBitmap();
                            break;
                        case DrawObject.DrawObjectType.dtArtisticText:
                            ArtisticTextObject t = (ArtisticTextObject)dobj;
                            t.LoadFromStream(stream);
                            t.PrepareBitmap();
                            break;
                        case DrawObject.DrawObjectType.dtText:
                            TextObject tt = (TextObject)dobj;
                            tt.LoadFromStream(stream);
                            tt.PrepareBitmap();
                            break;
                    }
                    break;
            }
            // The slot is released only after the data is applied, so the next Undo reaches the
            // snapshot before this one.
            RemoveLastUndo();
            stream.Close();
            stream = null;
            return utype;
        }   //Undo.

        /// <summary>
        /// Undo Type.
        /// </summary>
        public enum UndoType
        {
            /// <summary>
            /// None is only returned, never stored; stored types are written as a single byte, so
            /// their values must stay within 0 to 255.
            /// </summary>
            None = -1,
            SingleFrame = 0,
            AllFrames = 1,
            AllObjects = 2,
            EntireMovie = 3,
            SingleSprite = 4,
            SingleObject = 5,
            SingleObjectNoFill = 6
        };

    }   //UndoManager.

}   //namespace.
