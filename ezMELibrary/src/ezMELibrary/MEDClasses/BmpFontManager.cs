/*
 * Finds a bitmap font by name and size and caches it in a static list that every caller shares, so
 * each font is loaded from disk at most once. A lookup checks the cache first, then scans the font
 * description files under the configured font directory, and finally falls back to a default font.
 * The default is the font built from the embedded resource, or the first cached font if the cache
 * is not empty. Any exception during a named lookup is retried as a default lookup.
 */
using System;
using System.Collections.Generic;
using GalraNo;

using ezMELibrary.Properties;
using System.IO;
using GalraNoMessagePlayerLibrary;

namespace ezMELibrary.MEDClasses
{
    public class BmpFontManager
    {
        protected static List<BMPTextFont> fontSets = new List<BMPTextFont>();

        /// <summary>
        /// A null info means "give the default". That returns fontSets[0], which may be a font
        /// loaded from a file if one was cached first, and the embedded resource is only loaded
        /// when the cache is empty.
        /// </summary>
        public static BMPTextFont GetFont(FontInfo info)
        {
            BMPTextFont p;

            try
            {
                if (info == null)
                {
                    if (fontSets.Count == 0)
                    {
                        p = new BMPTextFont("");
                        using (MemoryStream ms = new MemoryStream(Resources.Green_font_black_drop_shadow_12pt))
                        {
                            p.fromStream(ms);
                        }
                        fontSets.Add(p);
                        return p;
                    }
                    else
                    {
                        return fontSets[0];
                    }
                }

                // A cache hit needs both name and size to match, and the first entry added wins.
                foreach (BMPTextFont setin in fontSets)
                {
                    if (setin.FontName == info.FontName && setin.FontSize == info.FontSize)
                    {
                        return setin;
                    }
                }

                // The directory search is recursive. Files that ReadFontInfo returns null for are
                // skipped, and only the matching file's font is built and cached.
                string[] fontInfoFiles = Directory.GetFiles(GalraNoSettings.FontDirectory, "*.ofn", SearchOption.AllDirectories);
                foreach (string strin in fontInfoFiles)
                {
                    FontInfo inf = BMPTextFont.ReadFontInfo(strin);
                    if (inf != null)
                    {
                        if (inf.FontName == info.FontName && inf.FontSize == info.FontSize)
                        {
                            p = inf.GetFontSet();
                            fontSets.Add(p);
                            return p;
                        }
                    }
                }

                // With no match in the cache or on disk, the requested font is not added; the
                // caller gets the default instead.
                if (fontSets.Count == 0)
                {
                    p = new BMPTextFont("");
                    using (MemoryStream ms = new MemoryStream(Resources.Green_font_black_drop_shadow_12pt))
                    {
                        p.fromStream(ms);
                    }
                    fontSets.Add(p);
                    return p;
                }
                else
                {
                    return fontSets[0];
                }
            }
            catch (Exception)
            {
                // The retry with null is what stops the recursion. If the default lookup also
                // throws, that nested call returns null.
                if (info != null)
                {
                    return GetFont(null);
                }
            }
            return null;
        }
    }
}
