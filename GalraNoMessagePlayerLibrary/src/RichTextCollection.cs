/*
 * Keeps an ordered list of rich text items. After each change it gives every item an ItemIndex
 * equal to where that item's text starts in the joined string from ToString. Position-based edits
 * rely on those indexes: they scan from the end for the last item starting before a text position,
 * insert or remove there, reindex, and return the resulting caret position. The list can also be
 * copied item by item, and written to or read from a stream as a count followed by each item's
 * type and character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace GalraNoMessagePlayerLibrary
{
    public class RichTextCollection
    {
        private List<RichTextItem> textList;

        public int Count { get { return textList.Count; } }

        public RichTextCollection()
        { 
            textList = new List<RichTextItem>(); 
        }

        /// <summary>
        /// Appending reindexes the whole list. The new item's ItemIndex becomes the previous text
        /// length.
        /// </summary>
        public void Add(RichTextItem item)
        {
            textList.Add(item);

            indexing();
        }

        public RichTextItem GetAt(int index)
        {
            if (index >= 0 && index < textList.Count)
                return textList[index];
            return null;
        }

        /// <summary>
        /// The copy builds new RichTextItem objects from each item's type and char and skips nulls,
        /// so edits to the copy's items leave the source untouched.
        /// </summary>
        public RichTextCollection(RichTextCollection tmpCollection)
        {
            textList = new List<RichTextItem>();
            for (int i = 0; i < tmpCollection.Count; i++)
            {
                RichTextItem item = tmpCollection.GetAt(i);
                if (item != null)
                    textList.Add(new RichTextItem(item.ItemType, item.ItemChar));
            }
            indexing();
        }

        /// <summary>
        /// Inserts after the last item that starts before pos and returns the text position just
        /// after the new item. Example: with items of lengths 1, 2, 1 at indexes 0, 1, 3, pos 3
        /// inserts after the second item and returns 3 plus the new item's length. A pos inside an
        /// item inserts after that item, and a pos of 0 or less inserts at the front.
        /// </summary>
        public int InsertAtPosition(int pos, RichTextItem item)
        {
            if (textList.Count == 0)
            {
                textList.Add(item);
                pos = item.ToString().Length;
                indexing();
                return pos;
            }
            else
            {
                for (int i = textList.Count-1; i >= 0; i--)
			    {
                    if (textList[i].ItemIndex < pos)
                    {
                        textList.Insert(i + 1, item);
                        indexing();
                        pos = textList[i+1].ItemIndex + textList[i+1].ToString().Length;
                        return pos;
                    }
			    }
                textList.Insert(0, item);
                pos = item.ToString().Length;
                indexing(); 
                return pos;
            }
        }

        /// <summary>
        /// An out-of-range index is ignored without error, and the list is reindexed either way.
        /// </summary>
        public void Insert(int index, RichTextItem item)
        {
            if (index >= 0 && index <= textList.Count)
                textList.Insert(index, item);
            indexing();
        }

        public void RemoveAt(int index)
        {
            if (index >= 0 && index < textList.Count)
                textList.RemoveAt(index);
            indexing();
        }

        /// <summary>
        /// Sets each ItemIndex to the character offset of the item's text in ToString(), so lengths
        /// 1, 2, 1 give indexes 0, 1, 3. Methods that add, insert or remove items call this
        /// afterwards to keep positions in step.
        /// </summary>
        public void indexing()
        {
            int ItemIndex = 0;
            foreach (RichTextItem item in textList)
            {
                item.ItemIndex = ItemIndex;
                ItemIndex += item.ToString().Length;
            }
        }

        /// <summary>
        /// Removes the last item that starts before pos, as a backspace would, and returns the
        /// position where that item began. Example: indexes 0, 1, 3 with pos 3 remove the item at
        /// index 1 and return 1. If no item starts before pos, nothing is removed and pos comes
        /// back unchanged.
        /// </summary>
        public int RemoveAtTextPosition(int pos)
        {
            for (int i = textList.Count-1;i>=0 ;i--)
            {
                if(textList[i].ItemIndex<pos)
                {
                    textList.RemoveAt(i);
                    indexing();
                    if(i >= 0 && i < textList.Count)
                        return textList[i].ItemIndex;
                    if(i == textList.Count && i >0)
                        return textList[i-1].ItemIndex + textList[i-1].ToString().Length;
                    return 0;
                }
            }
            return pos;
        }

        public override string ToString()
        {
            string r = "";
            foreach (RichTextItem item in textList)
            {
                r += item.ToString();
            }

            return r;
        }

        /// <summary>
        /// No reindex is needed, since no items are left to update.
        /// </summary>
        public void Clear()
        {
            textList.Clear();
        }

        /// <summary>
        /// The layout is an Int32 count, then each item's type and character in list order, as
        /// fromStream reads them.
        /// </summary>
        public void toStream(Stream s)
        {
            BinaryWriter w = new BinaryWriter(s);
            w.Write(textList.Count);
            for (int i = 0; i < textList.Count; i++)
            {
                w.Write(textList[i].ItemType);
                w.Write(textList[i].ItemChar);
            }
        }

        public void fromStream(Stream s)
        {
            // A count larger than the remaining data makes the reader throw, and the list is left
            // partly filled.
            BinaryReader r = new BinaryReader(s);
            int count = r.ReadInt32();
            // fromStream reindexes after loading, so ItemIndex is current once it returns.
            textList.Clear();
            for (int i = 0; i < count; i++)
			{
                int itemType = r.ReadInt32();
                char itemChar = r.ReadChar();
                textList.Add(new RichTextItem(itemType, itemChar));
			}
            indexing();
        }
    }

}
