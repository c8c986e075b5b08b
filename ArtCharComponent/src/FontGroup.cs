using System.Collections.Generic;
using GalraNoMessagePlayerLibrary;

namespace ArtCharComponent
{
    /// <summary>
    /// The fonts of one family name, one per size, kept in ascending size order by the control
    /// that fills it.
    /// </summary>
    public class FontGroup
    {
        public string FontFamilyName;

        public List<FontInfo> Fonts = new List<FontInfo>();
    }
}
