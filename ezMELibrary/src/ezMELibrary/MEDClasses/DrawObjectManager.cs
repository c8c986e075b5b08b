//===============================================================
//
// 7/24/2006: Added case for CDrawObject::DRAW_OBJECT_BMPARTTEXT  
// in CDrawObjectManager::CreateDrawObject() method, as a result, ezMedEditor
// can now deal with the bitmap typed artistic text.
//
//===============================================================

using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ezMELibrary.MEDClasses {
    /// <summary>
    /// Keeps an ordered list of draw objects in which a null entry is an empty slot: AddObject
    /// fills the first such slot before appending, NameExists skips it, and WriteToStream and
    /// LoadFromStream keep it as a dtNone byte so every index survives a save and reload.
    /// </summary>
    public class DrawObjectManager {
        #region Variables

        // Array to dynamic objects
        private ArrayList ObjectArray = new ArrayList();

        #endregion

        #region Constructors

        public DrawObjectManager() { }

        #endregion

        #region Methods

        // Gets the object at index position
        public DrawObject GetObject(int index) {
            // Casting a null slot yields null rather than an error, so callers must check the
            // result; an index below zero or at or above ObjectCount makes the ArrayList throw
            // ArgumentOutOfRangeException.
            return (DrawObject)ObjectArray[index];
        }

        // The number of object within the array
        public int ObjectCount() {
            // Null slots are counted, so this is the upper bound for GetObject indexes, not the
            // number of live objects.
            return ObjectArray.Count;
        }

        // Adds an object to the array
        public int AddObject(DrawObject Obj) {

            // The first null slot is reused so existing indexes never move; for example with [A,
            // null, B], adding C stores it at 1 and returns 1.
            for (int i = 0; i < ObjectArray.Count; i++) {
                if (ObjectArray[i] == null) {
                    ObjectArray[i] = Obj;
                    return i;
                }
            }

            // With no free slot the object goes at the end, so [A, B] plus C returns index 2.
            ObjectArray.Add(Obj);

            // Returns index position
            return ObjectArray.Count - 1;
        }

        // Deletes a specific object at the index position
        public bool DeleteObject(int index) {
            // Only indexes at or beyond Count are rejected with false; a negative index reaches
            // RemoveAt, which throws ArgumentOutOfRangeException.
            if (index >= ObjectArray.Count)
                return false;
            else {
                // RemoveAt closes the gap instead of leaving a null slot, so later objects shift
                // down: deleting 1 from [A, B, C] moves C to index 1 and any index held for it
                // goes stale.
                ObjectArray.RemoveAt(index);
                return true;
            }
        }
        public void DeleteObject(DrawObject obj) {
            // Removes only the first entry equal to obj and does nothing if it is absent; later
            // entries shift down as with the index overload.
            ObjectArray.Remove(obj);
        }

        // Returns if an object name already exist
        public bool NameExists(string name) {
            // Linear scan; Temp is the count taken once, which holds because nothing in the loop
            // changes the list.
            int i, Temp = ObjectCount();

            for (i = 0; i < Temp; i++) {
                // Null slots are skipped before their Name is read.
                if (GetObject(i) != null)
                    if (GetObject(i).Name == name)
                        return true;
            }
            return false;
        }

        // Gets a name for an object that doesn't already exist
        public string GetUnusedName(DrawObject.DrawObjectType type) {
            // Builds a type prefix followed by a counter starting at 1 and returns the first
            // candidate no slot uses; counters are tried upward, so gaps are refilled, e.g. with
            // TEXT1 deleted and TEXT2 present, TEXT1 is returned.
            int Num = 1;
            bool Found = false;
            string TestStr = "";

            while (Found == false) {
                switch (type) {
                    case DrawObject.DrawObjectType.dtBitmap:
                        TestStr = string.Format("BITMAP{0:d}", Num);
                        break;

                    case DrawObject.DrawObjectType.dtText:
                        TestStr = string.Format("TEXT{0:d}", Num);
                        break;

                    case DrawObject.DrawObjectType.dtAvi:
                        TestStr = string.Format("AVI{0:d}", Num);
                        break;

                    case DrawObject.DrawObjectType.dtGif:
                        TestStr = string.Format("GIF{0:d}", Num);
                        break;

                    case DrawObject.DrawObjectType.dtToken:
                        TestStr = string.Format("TOKEN{0:d}", Num);
                        break;

                    case DrawObject.DrawObjectType.dtLine:
                        TestStr = string.Format("LINE{0:d}", Num);
                        break;

                    case DrawObject.DrawObjectType.dtRectangle:
                        TestStr = string.Format("RECT{0:d}", Num);
                        break;

                    case DrawObject.DrawObjectType.dtOval:
                        TestStr = string.Format("OVAL{0:d}", Num);
                        break;

                    case DrawObject.DrawObjectType.dtArtisticText:
                        TestStr = string.Format("ARTTXT{0:d}", Num);
                        break;

                    case DrawObject.DrawObjectType.dtShape:
                        TestStr = string.Format("SHAPE{0:d}", Num);
                        break;

                    case DrawObject.DrawObjectType.dtBMPText:
                        TestStr = string.Format("BMTTEXT{0:d}", Num);
                        break;
                }

                // Num is advanced before the test, but TestStr already holds the previous number,
                // so the returned name carries the value that was checked.
                Num++;

                // If new name dosen't exist its safe to exit loop
                if (NameExists(TestStr) == false)
                    Found = true;
            }
            return TestStr;
        }

        //=========================================================================================================

        //Create a drawobject of a type
        private DrawObject CreateDrawObject(DrawObject.DrawObjectType type) {
            // Maps a type to a new empty instance for LoadFromStream to fill; seven types are
            // handled, and every other type, including dtGif, dtToken, dtLine and dtOval, returns
            // null.
            DrawObject t;
            switch (type) {
                case DrawObject.DrawObjectType.dtBitmap:
                    BitmapObject bmp = new BitmapObject();
                    t = bmp;
                    break;
                case DrawObject.DrawObjectType.dtText:
                    TextObject txt = new TextObject();
                    t = txt;
                    break;
                case DrawObject.DrawObjectType.dtRectangle:
                    RectangleObject rect = new RectangleObject();
                    t = rect;
                    break;
                case DrawObject.DrawObjectType.dtShape:
                    ShapeObject shape = new ShapeObject();
                    t = shape;
                    break;
                case DrawObject.DrawObjectType.dtArtisticText:
                    ArtisticTextObject art = new ArtisticTextObject();
                    t = art;
                    break;
                case DrawObject.DrawObjectType.dtBMPText:
                    BmpArtTextObject bmp_art = new BmpArtTextObject();
                    t = bmp_art;
                    break;
                case DrawObject.DrawObjectType.dtAvi:
                    t = new VideoObject();
                    break;
                default:
                    t = null;
                    break;
            }
            return t;
        }

        //Load a list of objects from a stream
        public void LoadFromStream(Stream S) {
            // Reads the layout WriteToStream produces: an Int32 count, then per slot either a lone
            // dtNone byte or an object record that begins with its type byte; the stream must be
            // seekable because of the one-byte rewind below.
            int i, c;
            DrawObject D;
            BinaryReader br = new BinaryReader(S);
            // Existing objects are dropped first, so loading replaces the list rather than
            // merging, and an exception partway leaves only the slots read so far.
            ObjectArray.Clear();
            c = br.ReadInt32();

            for (i = 0; i < c; i++) {
                // ReadByte throws EndOfStreamException if the stream ends before count slots are
                // read.
                DrawObject.DrawObjectType dType = (DrawObject.DrawObjectType)br.ReadByte();
                // A dtNone entry marks an empty slot written by WriteToStream; it is added back as
                // null so later objects keep their indexes after a reload.
                if (dType == DrawObject.DrawObjectType.dtNone) {
                    D = null;
                    ObjectArray.Add(D);
                }
                else {
                    // Steps back over the type byte so each object's own LoadFromStream reads its
                    // record from the first byte, type included.
                    S.Seek(-1, System.IO.SeekOrigin.Current);
                    D = CreateDrawObject(dType);
                    // Bitmap, rectangle and video objects are read by their own loaders in the
                    // default case; a type CreateDrawObject does not know leaves D null and throws.
                    switch (dType) {
                        // These four casts cannot fail because CreateDrawObject built exactly
                        // these classes for these types.
                        case DrawObject.DrawObjectType.dtShape:
                            ShapeObject shape = (ShapeObject)D;
                            shape.LoadFromStream(S);
                            ObjectArray.Add(shape);
                            break;
                        case DrawObject.DrawObjectType.dtArtisticText:
                            ArtisticTextObject art = (ArtisticTextObject)D;
                            art.LoadFromStream(S);
                            ObjectArray.Add(art);
                            break;
                        case DrawObject.DrawObjectType.dtText:
                            TextObject text = (TextObject)D;
                            text.LoadFromStream(S);
                            ObjectArray.Add(text);
                            break;
                        case DrawObject.DrawObjectType.dtBMPText:
                            BmpArtTextObject bmp_art = (BmpArtTextObject)D;
                            bmp_art.LoadFromStream(S);
                            ObjectArray.Add(bmp_art);
                            break;
                        default:
                            D.LoadFromStream(S);
                            ObjectArray.Add(D);
                            break;
                    }
                }
            }
        }
        
        //Save the dynamic objects to a stream
        public void WriteToStream(Stream S) {

            // C counts null slots too, so a reload reproduces the same length and positions.
            int i, C = ObjectArray.Count;
            BinaryWriter bW = new BinaryWriter(S);

            DrawObject.DrawObjectType dType = DrawObject.DrawObjectType.dtNone;

            //write the number of objects
            bW.Write(C);

            for (i = 0; i < C; i++) {
                // A null slot is stored as a single dtNone byte with no further data, which is
                // what LoadFromStream checks for.
                if (ObjectArray[i] == null) {
                    //write the class type
                    bW.Write((byte)DrawObject.DrawObjectType.dtNone);
                }
                else {
                    // For non-null objects the manager writes no type byte itself; each object's
                    // writer has to emit one first, since LoadFromStream reads it and then
                    // rewinds.
                    dType = ((DrawObject)ObjectArray[i]).GetDrawObjectType();
                    // Any other type is written by its own writer in the default case.
                    switch (dType) {
                        case DrawObject.DrawObjectType.dtShape:
                            ShapeObject shape = (ShapeObject)ObjectArray[i];
                            shape.WriteToStream(S);
                            break;

                        case DrawObject.DrawObjectType.dtArtisticText:
                            ArtisticTextObject artistic_text = (ArtisticTextObject)ObjectArray[i];
                            artistic_text.WriteToStream(S);
                            break;

                        case DrawObject.DrawObjectType.dtText:
                            TextObject tex = (TextObject)ObjectArray[i];
                            tex.WriteToStream(S);
                            break;
                        case DrawObject.DrawObjectType.dtBMPText:
                            BmpArtTextObject bmp_art_text = (BmpArtTextObject)ObjectArray[i];
                            bmp_art_text.WriteToStream(S);
                            break;
                        default:
                            ((DrawObject)ObjectArray[i]).WriteToStream(S);
                            break;
                    }//switch
                }
            }
        }
        #endregion
    }
}
