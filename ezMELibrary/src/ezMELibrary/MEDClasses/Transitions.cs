/*
 * Draws single frames of a picture-to-picture transition onto a Screen bitmap. EffectProc takes a
 * numeric style code and first paints the outgoing picture imgA, except for the flip codes
 * 210–217, whose routines draw imgA themselves. It then switches to one Trans routine that
 * overlays part of the incoming picture according to Progress, a percentage. Most routines call
 * CalcParams to turn Progress and the rectangle size into a width X and height Y in the
 * rectangle's proportions, then build rectangles for JBitmap.DrawTo. The nested enums supply the
 * codes, and TransitionList pairs each code with a display name for the name, code and index
 * lookups.
 */
using System;
using System.Drawing;

namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// The only instance state is TransitionList; every drawing method works only on the bitmaps,
    /// rectangle and progress passed in, so nothing carries over from one frame to the next.
    /// </summary>
    public class Transitions
    {
        /// <summary>
        /// Flat list of the style codes, with the same values as the grouped enums below, so
        /// casting a member to int selects the same EffectProc case. It has no members for the flip
        /// and blinds codes 210–225.
        /// </summary>
        public enum TransitionTypes
        {
            /// <summary>
            /// Code 200 sits beside the dissolve codes 201–203 instead of among the small numbers;
            /// EffectProc matches it through Expand.fromRight.
            /// </summary>
            ExpandFromRight = 200,
            ExpandFromLeft = 1,
            ExpandFromTop = 18,
            ExpandFromBottom = 17,
            ExpandFromTopRight = 35,
            ExpandFromTopLeft = 36,
            ExpandFromBottomLeft = 37,
            ExpandFromBottomRight = 34,
            ExpandFromCenterOut = 52,
            ExpandFromMiddle = 9,
            ExpandToMiddle = 12,
            ExpandToCenterInQuarters = 55,
            RevealFromLeft = 4,
            RevealFromRight = 5,
            RevealFromTop = 21,
            RevealFromBottom = 22,
            RevealFromTopLeft = 42,
            RevealFromBottomLeft = 43,
            RevealFromTopRight = 45,
            RevealFromBottomRight = 44,
            RevealFromMiddleVerticaly = 10,
            RevealToMiddleVerticaly = 11,
            RevealFromMiddleHorizontaly = 27,
            RevealToMiddleHorizontaly = 28,
            /// <summary>
            /// Same value, 52, as ExpandFromCenterOut. C# permits duplicate enum values, but
            /// converting 52 back to a name may yield either one.
            /// </summary>
            RevealOutFromCenter = 52,
            RevealInToCenter = 53,
            RevealToCenterInQuarters = 54,
            PushRight = 60,
            PushLeft = 61,
            PushDown = 64,
            PushUp = 65,
            PushAndSqueezeRight = 62,
            PushAndSqueezeLeft = 63,
            PushAndSqueezeDown = 66,
            PushAndSqueezeUp = 67,
            SlideFromLeft = 3,
            SlideFromRight = 2,
            SlideFromTop = 20,
            SlideFromBottom = 19,
            SlideFromTopLeft = 40,
            SlideFromBottomLeft = 41,
            SlideFromTopRight = 39,
            SlideFromBottomRight = 38,
            PivotAtTopLeft = 56,
            PivotAtBottomLeft = 57,
            PivotAtTopRight = 58,
            PivotAtBottomRight = 59,
            ShrinkFromRight = 6,
            ShrinkFromLeft = 7,
            ShrinkToMiddle = 8,
            CrossFade = 201,
            FadeThroughBlack = 202,
            FadeThroughWhite = 203,
            /// <summary>
            /// EffectProc has no case for -1 or 0, so Random and None both fall to its default
            /// branch.
            /// </summary>
            Random = -1,
            None = 0
        };
        /// <summary>
        /// Values run from 0 to 17 with no gaps and are separate from the style codes that
        /// EffectProc switches on.
        /// </summary>
        public enum TransitionDirection
        {
            LeftToRight = 0,
            RightToLeft = 1,
            TopToBottom = 2,
            BottomToTop = 3,
            TopLeftToBottomRight = 4,
            TopRightToBottomLeft = 5,
            BottomRightToTopLeft = 6,
            BottomLeftToTopRight = 7,
            OpenVerticalSplit = 8,
            CloseVerticalSplit = 9,
            OpenHorizontalSplit = 10,
            CloseHorizontalSplit = 11,
            OpenDiagonalSplit1 = 12,
            CloseDiagonalSplit1 = 13,
            OpenDiagonalSplit2 = 14,
            CloseDiagonalSplit2 = 15,
            FromCenterOut = 16,
            TowardsCenter = 17
        };
        /// <summary>
        /// Both values also appear in TransitionList as "Random" and "None"; GetTransitionName
        /// answers 0 with "None" before it even scans the list.
        /// </summary>
        public enum Special
        {
            Random = -1,
            None = 0
        }
        /// <summary>
        /// Expand codes. fromCenterOut (52) equals Reveal.OutFormCenter. A switch may hold only one
        /// case per value, so EffectProc lists 52 as a bare literal that runs Trans052 for both.
        /// </summary>
        public enum Expand
        {
            fromRight = 200, fromLeft = 1, fromMiddle = 9, toMiddle = 12,
            fromTop = 18, fromBottom = 17, fromTopRight = 35, fromTopLeft = 36, fromBottomLeft = 37,
            fromBottomRight = 34, fromCenterOut = 52, toCenter4Quarters = 55
        }
        /// <summary>
        /// Reveal codes. Members 52, 53 and 54 reach EffectProc through literal cases, and the rest
        /// through casts of these members.
        /// </summary>
        public enum Reveal
        {
            fromLeft = 4, fromRight = 5, fromTop = 21, fromBottom = 22, fromMiddleVert = 10, toMiddleVert = 11,
            fromMiddleHoriz = 27, toMiddleHoriz = 28, fromTopLeft = 42, fromBottomLeft = 43, fromBottomRight = 44, fromTopRight = 45,
            OutFormCenter = 52, InToCenter = 53, QuartersToCenter = 54
        }
        /// <summary>
        /// Push codes 60–67. Each one has its own routine, and all of them redraw the picture
        /// already on Screen at a shifted position.
        /// </summary>
        public enum Push
        {
            Right = 60, Left = 61, Down = 64, Up = 65, RightAndSqueeze = 62, LeftAndSqueeze = 63,
            DownAndSqueeze = 66, UpAndSqueeze = 67
        }
        /// <summary>
        /// Slide codes. Routine names follow the values, so fromRight (2) goes to Trans002 and
        /// fromLeft (3) goes to Trans003.
        /// </summary>
        public enum Slide
        {
            fromRight = 2, fromLeft = 3, fromBottom = 19, fromTop = 20, fromBottomRight = 38, fromTopRight = 39,
            fromTopLeft = 40, fromBottomLeft = 41
        }
        /// <summary>
        /// All four pivot codes go to Trans056 with different corner and start-angle arguments.
        /// </summary>
        public enum Pivot { TopLeft = 56, BottomLeft = 57, TopRight = 58, BottomRight = 59 }
        public enum Shrink { fromRight = 6, fromLeft = 7, toMiddle = 8 }
        /// <summary>
        /// Codes 201–203. FadeBlack and FadeWhite share Trans202 and differ only in the colour
        /// passed in.
        /// </summary>
        public enum Dissolve { CrossFade = 201, FadeBlack = 202, FadeWhite = 203 }
        /// <summary>
        /// Codes 210–217. The 8 or 16 suffix becomes the strip size SW that is passed to
        /// Trans210–Trans213.
        /// </summary>
        public enum Flip { fromLeft8 = 210, fromRight8 = 211, fromTop8 = 212, fromBottom8 = 213,
                           fromLeft16 = 214, fromRight16 = 215, fromTop16 = 216, fromBottom16 = 217}
        /// <summary>
        /// Codes 218–225, with the 8 or 16 suffix passed as SW. Routine names don't follow these
        /// values: left goes to Trans218, top to Trans219, right to Trans220 and bottom to
        /// Trans221, although fromRight8 is 219.
        /// </summary>
        public enum  Blinds { fromLeft8 = 218, fromRight8 = 219, fromTop8 = 220, fromBottom8 = 221, 
                            fromLeft16 = 222, fromRight16 = 223, fromTop16 = 224, fromBottom16 = 225}

        /// <summary>
        /// One display name and style code pair. As a struct it is handled by value, so changing a
        /// TEffect obtained from GetTransitionAt leaves the list entry as it was.
        /// </summary>
        public struct TEffect
        {
            public string Name;
            public int Code;
            public TEffect(string name, int code)
            {
                Name = name;
                Code = code;
            }
        };

        /// <summary>
        /// Lookup table behind the name, code and index methods; it holds 71 entries as
        /// initialised. Order matters: IndexOf and GetTransitionAt use positions, and the name
        /// lookup returns the first entry with a code. Code 52 appears twice, so "Expand from
        /// center out" wins over "Reveal out from center". Because this is a public field,
        /// reassigning it changes every lookup.
        /// </summary>
        public TEffect[] TransitionList = {
            new TEffect("Expand from right", (int)Expand.fromRight),
            new TEffect("Expand from left", (int)Expand.fromLeft),
            new TEffect("Expand from top", (int)Expand.fromTop),
            new TEffect("Expand from bottom", (int)Expand.fromBottom),
            new TEffect("Expand from top right", (int)Expand.fromTopRight),
            new TEffect("Expand from top left", (int)Expand.fromTopLeft),
            new TEffect("Expand from bottom left", (int)Expand.fromBottomLeft),
            new TEffect("Expand from bottom right", (int)Expand.fromBottomRight),
            new TEffect("Expand from center out", (int)Expand.fromCenterOut),
            new TEffect("Expand from middle", (int)Expand.fromMiddle),
            new TEffect("Expand to middle", (int)Expand.toMiddle),
            new TEffect("Expand to center in quarters", (int)Expand.toCenter4Quarters),
            new TEffect("Reveal from left", (int)Reveal.fromLeft),
            new TEffect("Reveal from right", (int)Reveal.fromRight),
            new TEffect("Reveal from top", (int)Reveal.fromTop),
            new TEffect("Reveal from bottom", (int)Reveal.fromBottom),
            new TEffect("Reveal from top left", (int)Reveal.fromTopLeft),
            new TEffect("Reveal from bottom left", (int)Reveal.fromBottomLeft),
            new TEffect("Reveal from top right", (int)Reveal.fromTopRight),
            new TEffect("Reveal from bottom right", (int)Reveal.fromBottomRight),
            new TEffect("Reveal from middle verticaly", (int)Reveal.fromMiddleVert),
            new TEffect("Reveal to middle verticaly", (int)Reveal.toMiddleVert),
            new TEffect("Reveal from middle horizontaly", (int)Reveal.fromMiddleHoriz),
            new TEffect("Reveal to middle horizontaly", (int)Reveal.toMiddleHoriz),
            new TEffect("Reveal out from center", (int)Reveal.OutFormCenter),
            new TEffect("Reveal in to center", (int)Reveal.InToCenter),
            new TEffect("Reveal to center in quarters", (int)Reveal.QuartersToCenter),

            new TEffect("Push right", (int)Push.Right),
            new TEffect("Push left", (int)Push.Left),
            new TEffect("Push down", (int)Push.Down),
            new TEffect("Push up", (int)Push.Up),
            new TEffect("Push and squeeze right", (int)Push.RightAndSqueeze),
            new TEffect("Push and squeeze left", (int)Push.LeftAndSqueeze),
            new TEffect("Push and squeeze down", (int)Push.DownAndSqueeze),
            new TEffect("Push and squeeze up", (int)Push.UpAndSqueeze),

            new TEffect("Slide from left", (int)Slide.fromLeft),
            new TEffect("Slide from right", (int)Slide.fromRight),
            new TEffect("Slide from top", (int)Slide.fromTop),
            new TEffect("Slide from bottom", (int)Slide.fromBottom),
            new TEffect("Slide from top left", (int)Slide.fromTopLeft),
            new TEffect("Slide from bottom left", (int)Slide.fromBottomLeft),
            new TEffect("Slide from top right", (int)Slide.fromTopRight),
            new TEffect("Slide from bottom right", (int)Slide.fromBottomRight),

            new TEffect("Pivot at top left", (int)Pivot.TopLeft),
            new TEffect("Pivot at bottom left", (int)Pivot.BottomLeft),
            new TEffect("Pivot at top right", (int)Pivot.TopRight),
            new TEffect("Pivot at bottom right", (int)Pivot.BottomRight),

            new TEffect("Shrink from right", (int)Shrink.fromRight),
            new TEffect("Shrink from left", (int)Shrink.fromLeft),
            new TEffect("Shrink to middle", (int)Shrink.toMiddle),

            new TEffect("Cross Fade", (int)Dissolve.CrossFade),
            new TEffect("Fade through Black", (int)Dissolve.FadeBlack),
            new TEffect("Fade through White", (int)Dissolve.FadeWhite),

            new TEffect("Random", (int) Special.Random),
            new TEffect("None", (int) Special.None),

            new TEffect("Flip from left 8", (int) Flip.fromLeft8),
            new TEffect("Flip from right 8", (int) Flip.fromRight8),
            new TEffect("Flip from top 8", (int) Flip.fromTop8),
            new TEffect("Flip from bottom 8", (int) Flip.fromBottom8),
            new TEffect("Flip from left 16", (int) Flip.fromLeft16),
            new TEffect("Flip from right 16", (int) Flip.fromRight16),
            new TEffect("Flip from top 16", (int) Flip.fromTop16),
            new TEffect("Flip from bottom 16", (int) Flip.fromBottom16),

            new TEffect("Blinds from left 8", (int) Blinds.fromLeft8),
            new TEffect("Blinds from right 8", (int) Blinds.fromRight8),
            new TEffect("Blinds from top 8", (int) Blinds.fromTop8),
            new TEffect("Blinds from bottom 8", (int) Blinds.fromBottom8),
            new TEffect("Blinds from left 16", (int) Blinds.fromLeft16),
            new TEffect("Blinds from right 16", (int) Blinds.fromRight16),
            new TEffect("Blinds from top 16", (int) Blinds.fromTop16),
            new TEffect("Blinds from bottom 16", (int) Blinds.fromBottom16)
        };


        /// <summary>
        /// Linear scan from the start of TransitionList that returns the first matching name. For
        /// example, 999 yields "N/A" and 52 yields the expand entry's name.
        /// </summary>
        public string GetTransitionName(int style)
        {
            string sValue = "N/A";
            // Early answer for 0, which gives the same text as the "None" entry further down the
            // list.
            if (style == 0) 
                return "None";
            for (int i = 0; i < TransitionList.GetLength(0); i++)
            {
                // GetValue returns object, so each entry is unboxed back to TEffect before its
                // Code is compared.
                TEffect tEff = (TEffect) TransitionList.GetValue(i);
                if (style == tEff.Code)
                    return tEff.Name;
            }
            return sValue;
        }

        /// <summary>
        /// Inverse of GetTransitionName. The match is exact and case-sensitive on the display text,
        /// and the first match wins. -2 means not found, because -1 (Random) and 0 (None) are real
        /// codes, so callers must test for -2 and not for negative values.
        /// </summary>
        public int GetTransitionCode(string StyleName)
        {
            for (int i = 0; i < TransitionList.GetLength(0); i++)
            {
                TEffect tEff = (TEffect) TransitionList.GetValue(i);
                if (StyleName == tEff.Name)
                    return tEff.Code;
            }
            // did not find it
            return -2;
        }

        /// <summary>
        /// Returns the position of the first entry whose Name equals StyleName exactly, which is
        /// usable with GetTransitionAt, or -1 when no name matches, including for a null StyleName.
        /// </summary>
        public int IndexOf(string StyleName)
        {
            for (int i = 0; i < TransitionList.GetLength(0); i++)
            {
                TEffect tEff = (TEffect)TransitionList.GetValue(i);
                if (StyleName == tEff.Name)
                    return i;
            }
            // did not find it
            return -1;
        }

        /// <summary>
        /// No range check here. An index outside 0 to GetMaxTransitions() - 1 makes Array.GetValue
        /// throw IndexOutOfRangeException.
        /// </summary>
        public TEffect GetTransitionAt(int index)
        {
            return (TEffect) TransitionList.GetValue(index);

        }
        /// <summary>
        /// Returns 71 for the list as initialised, or the length of whatever array the field holds
        /// now.
        /// </summary>
        public int GetMaxTransitions() { return TransitionList.GetLength(0); }
        /// <summary>
        /// Multiplies before dividing, with integer division that truncates toward zero: MulDiv(7,
        /// 3, 2) = 21 / 2 = 10. C = 0 throws DivideByZeroException.
        /// </summary>
        private int MulDiv(int A, int B, int C) { return (A * B) / C; }
        /// <summary>
        /// Rounds the quotient with Math.Round's default to-even rule: MulDiv(5, 1.5, 3) = 7.5 / 3
        /// = 2.5, which becomes 2.
        /// </summary>
        private int MulDiv(int A, double B, int C) { return (int)Math.Round((A * B) / C); }

        /// <summary>
        /// Turns Progress, a percentage, into the revealed width X and height Y that grow together
        /// so X:Y stays W:H. W and H are Rect's width and height, and X and Y are sizes that
        /// callers add to 0 or to W and H, not to Rect.Left and Rect.Top. If both sides are 0, Y is
        /// computed as 0/0 and comes out as NaN.
        /// </summary>
        private void CalcParams(RectangleF Rect, float Progress,
            out float W, out float H, out float X, out float Y, out float Slice)
        {
            W = Rect.Right - Rect.Left;
            H = Rect.Bottom - Rect.Top;
            // Scales the longer side first and derives the other from it. An 800×600 rectangle at
            // 25% gives X = 200 and Y = 200*600/800 = 150. A 600×800 rectangle at 25% takes the
            // else branch: Y = 200 and X = 150.
            if (W >= H)
            {
                X = W * Progress / 100;
                Y = (X * H) / W;
                Slice = W * Progress / 100;
            }
            else
            {
                Y = H * Progress / 100;
                X = (Y * W) / H;
                // Slice is based on W in both branches, so for 600×800 at 25% it is 150, the same
                // as X.
                Slice = W * Progress / 100;
            }
        }

        /// <summary>
        /// Builds one frame into Screen from imgA, imgB, Rect and Progress alone. For the geometric
        /// effects, Progress 0 leaves imgA fully shown and 100 brings imgB fully in. Trans routines
        /// receive imgB as their Image argument, and only the flip routines also receive imgA.
        /// </summary>
        public void EffectProc(int StyleCode, JBitmap Screen, JBitmap imgA, JBitmap imgB, RectangleF Rect, float Step, float Progress)
        {
            // imgA goes down before the switch so that most routines only overlay imgB. The push
            // and dissolve routines build their bitmap from Screen after this point, so they move
            // or fade imgA. Codes 210–217 skip this step because the flip routines draw imgA at an
            // offset themselves.
            if (StyleCode < 210 || StyleCode >= 218)
                imgA.DrawTo(Screen, 0, 0);
            switch (StyleCode)
            {
                // Cases compare against enum members cast to int. Any code not listed, including
                // -1, 0 and unknown numbers, reaches default.
                case (int)Expand.fromRight:
                    Trans000(Screen, imgB, Rect, Progress);
                    break;
                case (int)Expand.fromLeft:
                    Trans001(Screen, imgB, Rect, Progress);
                    break;
                case (int)Expand.toMiddle:
                    Trans012(Screen, imgB, Rect, Progress);
                    break;
                case (int)Expand.fromMiddle:
                    Trans009(Screen, imgB, Rect, Progress);
                    break;
                case (int)Expand.fromTop:
                    Trans018(Screen, imgB, Rect, Progress);
                    break;
                case (int)Expand.fromBottom:
                    Trans017(Screen, imgB, Rect, Progress);
                    break;
                case (int)Expand.fromTopRight:
                    Trans035(Screen, imgB, Rect, Progress);
                    break;
                case (int)Expand.fromTopLeft:
                    Trans036(Screen, imgB, Rect, Progress);
                    break;
                case (int)Expand.fromBottomLeft:
                    Trans037(Screen, imgB, Rect, Progress);
                    break;
                case (int)Expand.fromBottomRight:
                    Trans034(Screen, imgB, Rect, Progress);
                    break;
                case (int)Expand.toCenter4Quarters:
                    Trans055(Screen, imgB, Rect, Progress);
                    break;

                case (int)Slide.fromRight:
                    Trans002(Screen, imgB, Rect, Progress);
                    break;
                case (int)Slide.fromLeft:
                    Trans003(Screen, imgB, Rect, Progress);
                    break;
                case (int)Slide.fromBottom:
                    Trans019(Screen, imgB, Rect, Progress);
                    break;
                case (int)Slide.fromTop:
                    Trans020(Screen, imgB, Rect, Progress);
                    break;
                case (int)Slide.fromBottomRight:
                    Trans038(Screen, imgB, Rect, Progress);
                    break;
                case (int)Slide.fromTopRight:
                    Trans039(Screen, imgB, Rect, Progress);
                    break;
                case (int)Slide.fromTopLeft:
                    Trans040(Screen, imgB, Rect, Progress);
                    break;
                case (int)Slide.fromBottomLeft:
                    Trans041(Screen, imgB, Rect, Progress);
                    break;
               
                case (int)Reveal.fromLeft:
                    Trans004(Screen, imgB, Rect, Progress);
                    break;
                case (int)Reveal.fromRight:
                    Trans005(Screen, imgB, Rect, Progress);
                    break;

                case (int)Reveal.fromTop:
                    Trans021(Screen, imgB, Rect, Progress);
                    break;

                case (int)Reveal.fromBottom:
                    Trans022(Screen, imgB, Rect, Progress);
                    break;
                case (int)Reveal.fromMiddleVert:
                    Trans010(Screen, imgB, Rect, Progress);
                    break;
                case (int)Reveal.toMiddleVert:
                    Trans011(Screen, imgB, Rect, Progress);
                    break;
                case (int)Reveal.fromMiddleHoriz:
                    Trans027(Screen, imgB, Rect, Progress);
                    break;
                case (int)Reveal.toMiddleHoriz:
                    Trans028(Screen, imgB, Rect, Progress);
                    break;
                case (int)Reveal.fromTopLeft:
                    Trans042(Screen, imgB, Rect, Progress);
                    break;
                case (int)Reveal.fromBottomLeft:
                    Trans043(Screen, imgB, Rect, Progress);
                    break;
                case (int)Reveal.fromTopRight:
                    Trans045(Screen, imgB, Rect, Progress);
                    break;
                case (int)Reveal.fromBottomRight:
                    Trans044(Screen, imgB, Rect, Progress);
                    break;
                // 52 covers both Expand.fromCenterOut and Reveal.OutFormCenter. 53 is
                // Reveal.InToCenter and 54 is Reveal.QuartersToCenter.
                case 52:
                    Trans052(Screen, imgB, Rect, Progress);
                    break;
                case 53:
                    Trans053(Screen, imgB, Rect, Progress);
                    break;
                case 54:
                    Trans054(Screen, imgB, Rect, Progress);
                    break;
                case (int)Push.Right:
                    Trans060(Screen, imgB, Rect, Progress);
                    break;
                case (int)Push.Left:
                    Trans061(Screen, imgB, Rect, Progress);
                    break;
                case (int)Push.Down:
                    Trans064(Screen, imgB, Rect, Progress);
                    break;
                case (int)Push.Up:
                    Trans065(Screen, imgB, Rect, Progress);
                    break;
                case (int)Push.RightAndSqueeze:
                    Trans062(Screen, imgB, Rect, Progress);
                    break;
                case (int)Push.LeftAndSqueeze:
                    Trans063(Screen, imgB, Rect, Progress);
                    break;
                case (int)Push.DownAndSqueeze:
                    Trans066(Screen, imgB, Rect, Progress);
                    break;
                case (int)Push.UpAndSqueeze:
                    Trans067(Screen, imgB, Rect, Progress);
                    break;

                // The four pivots share Trans056 and differ only in the corner point and the sign
                // of the start angle: top-left and bottom-right start at -90, the other two at
                // +90. The corners are Rect's width and height measured from 0.
                case (int)Pivot.TopLeft:
                    Trans056(Screen, imgB, Rect, Progress, 0, 0, -90);
                    break;
                case (int)Pivot.BottomLeft:
                    Trans056(Screen, imgB, Rect, Progress, 0, Rect.Height, 90);
                    break;
                case (int)Pivot.TopRight:
                    Trans056(Screen, imgB, Rect, Progress, Rect.Width, 0, 90);
                    break;
                case (int)Pivot.BottomRight:
                    Trans056(Screen, imgB, Rect, Progress, Rect.Width, Rect.Height, -90);
                    break;

                case (int)Shrink.fromRight:
                    Trans006(Screen, imgB, Rect, Progress);
                    break;
                case (int)Shrink.fromLeft:
                    Trans007(Screen, imgB, Rect, Progress);
                    break;
                case (int)Shrink.toMiddle:
                    Trans008(Screen, imgB, Rect, Progress);
                    break;

                case (int)Dissolve.CrossFade:
                    Trans201(Screen, imgB, Rect, Progress);
                    break;
                case (int)Dissolve.FadeBlack:
                    // Black and white fades share one routine, and only the colour the screen is
                    // cleared to differs.
                    Trans202(Screen, imgB, Rect, Progress, Color.Black);
                    break;
                case (int)Dissolve.FadeWhite:
                    Trans202(Screen, imgB, Rect, Progress, Color.White);
                    break;
                // The flip routines get both pictures plus the strip size. The 8 and 16 variants
                // of each direction share one routine.
                case (int) Flip.fromLeft8:
                    Trans210(Screen, imgA, imgB, Rect, Progress, 8);
                    break;
                case (int)Flip.fromLeft16:
                    Trans210(Screen, imgA, imgB, Rect, Progress, 16);
                    break;
                case (int)Flip.fromRight8:
                    Trans211(Screen, imgA, imgB, Rect, Progress, 8);
                    break;
                case (int)Flip.fromRight16:
                    Trans211(Screen, imgA, imgB, Rect, Progress, 16);
                    break;
                case (int)Flip.fromTop8:
                    Trans212(Screen, imgA, imgB, Rect, Progress, 8);
                    break;
                case (int)Flip.fromTop16:
                    Trans212(Screen, imgA, imgB, Rect, Progress, 16);
                    break;
                case (int)Flip.fromBottom8:
                    Trans213(Screen, imgA, imgB, Rect, Progress, 8);
                    break;
                case (int)Flip.fromBottom16:
                    Trans213(Screen, imgA, imgB, Rect, Progress, 16);
                    break;

                // The blinds routines get only imgB; the imgA already painted before the switch
                // stays visible where no strip has opened yet.
                case (int)Blinds.fromLeft8:
                    Trans218(Screen, imgB, Rect, Progress, 8);
                    break;

                case (int)Blinds.fromTop8:
                    Trans219(Screen, imgB, Rect, Progress, 8);
                    break;

                case (int)Blinds.fromRight8:
                    Trans220(Screen, imgB, Rect, Progress, 8);
                    break;

                case (int)Blinds.fromBottom8:
                    Trans221(Screen, imgB, Rect, Progress, 8);
                    break;

                case (int)Blinds.fromLeft16:
                    Trans218(Screen, imgB, Rect, Progress, 16);
                    break;

                case (int)Blinds.fromTop16:
                    Trans219(Screen, imgB, Rect, Progress, 16);
                    break;

                case (int)Blinds.fromRight16:
                    Trans220(Screen, imgB, Rect, Progress, 16);
                    break;

                case (int)Blinds.fromBottom16:
                    Trans221(Screen, imgB, Rect, Progress, 16);
                    break;

                // Unknown codes, Random and None draw imgB over Rect in one step and ignore
                // Progress, so the change happens at once.
                default:
                    imgB.DrawTo(Screen, Rect, Rect);
                    break;
            }
        }

        #region Expand
        /// <summary>
        /// Expand from right: a strip of Image of width X at the right edge, from W - X to W, is
        /// drawn into the whole of Rect. For an 800-wide rectangle at 25% that strip runs from 600
        /// to 800. The source keeps Rect's Y and Height.
        /// </summary>
        private void Trans000(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.X = (W - X);
            source.Width = X;
            Image.DrawTo(Screen, source, Rect);

        }
        /// <summary>
        /// Left-edge counterpart. The source keeps Rect's X and narrows to width X, so at 50% the
        /// left half of Image fills Rect.
        /// </summary>
        private void Trans001(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.Width = X;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// Centred strip from (W - X)/2 to (W + X)/2, so its width is exactly X. With W = 800 at
        /// 25%, X = 200 and the strip runs from 300 to 500.
        /// </summary>
        private void Trans009(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.X = (W - X) / 2;
            source.Width = ((W + X) / 2) - source.X;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// Two pieces. The leftmost X/2 columns of Image go into the left half of Rect, then the
        /// rightmost X/2 go into the right half. With W = 800 at 50%, X = 400: source 0–200 maps to
        /// 0–400, and 600–800 maps to 400–800.
        /// </summary>
        private void Trans012(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            RectangleF dest = Rect;
            source.Width = (X / 2) - source.X;
            dest.Width = (W / 2) - dest.X;
            Image.DrawTo(Screen, source, dest);
            // The second source keeps the width set for the first piece, X/2 - Rect.X, and only
            // moves its left edge to W - X/2.
            source.X = W - X / 2;
            dest.Width = W - source.X;
            dest.X = W / 2;
            dest.Width = W - dest.X;
            Image.DrawTo(Screen, source, dest);
        }
        /// <summary>
        /// Top band of Image with height Y, drawn into the whole of Rect; the band deepens from 0
        /// to H as Progress rises.
        /// </summary>
        private void Trans018(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.Height = Y;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// Bottom band from H - Y to H. With H = 600 at 50% in an 800-wide rectangle, Y = 300 and
        /// the band is 300–600.
        /// </summary>
        private void Trans017(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.Y = H - Y;
            source.Height = Y;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// Top-right block of size X by Y, starting at x = W - X. Because X:Y equals W:H, the block
        /// always has Rect's shape.
        /// </summary>
        private void Trans035(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.X = W - X;
            source.Width = X;
            source.Height = Y;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// Top-left block of size X by Y at Rect's own X and Y.
        /// </summary>
        private void Trans036(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.Width = X;
            source.Height = Y;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// Bottom-left block of size X by Y, starting at y = H - Y.
        /// </summary>
        private void Trans037(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.Width = X;
            source.Y = H - Y; source.Height = Y;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// The final source is the bottom-right block at (W - X, H - Y), of size X by Y; the last
        /// four assignments fix all four fields.
        /// </summary>
        private void Trans034(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.Width = X;
            source.Y = H - Y;
            source.Height = Y;
            source.X = W - X;
            source.Y = H - Y;
            source.Width = X;
            source.Height = Y;
            Image.DrawTo(Screen, source, Rect);
        }

        /// <summary>
        /// Fills each quarter of Rect from the matching corner of Image, sized X/2 by Y/2. The
        /// order is top-left, bottom-left, bottom-right, then top-right, so the picture's corners
        /// grow toward the centre. At 800×600 and 50%, X = 400 and Y = 300, so the first source is
        /// 201×151 and its destination is 401×301.
        /// </summary>
        private void Trans055(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            RectangleF dest = Rect;

            // The +1 on source and destination sizes overlaps neighbouring quarters by a pixel at
            // the centre lines.
            source.X = 0;
            source.Y = 0;
            source.Width = (X / 2) + 1;
            source.Height = (Y / 2) + 1;

            dest.X = 0;
            dest.Y = 0;
            dest.Width = (W / 2) + 1;
            dest.Height = (H / 2) + 1;
            Image.DrawTo(Screen, source, dest);

            // Bottom-left quarter. The source starts at H - Y/2 and the destination at H/2 + 1.
            // Both heights are set to H.
            source.X = 0;
            source.Y = H - (Y / 2);
            source.Width = (X / 2) + 1;
            source.Height = H;

            dest.X = 0;
            dest.Y = (H / 2) + 1;
            dest.Width = (W / 2) + 1;
            dest.Height = H;
            Image.DrawTo(Screen, source, dest);

            // Bottom-right quarter. Both source corners come from W - X/2 and H - Y/2, and the
            // destination starts just past the centre point.
            source.X = W - (X / 2);
            source.Y = H - (Y / 2);
            source.Width = W;
            source.Height = H;

            dest.X = (W / 2) + 1;
            dest.Y = (H / 2) + 1;
            dest.Width = W;
            dest.Height = H;
            Image.DrawTo(Screen, source, dest);

            // Top-right quarter, mirroring the bottom-left piece across the horizontal centre
            // line.
            source.X = W - (X / 2);
            source.Y = 0;
            source.Width = W;
            source.Height = (Y / 2) + 1;

            dest.X = (W / 2) + 1;
            dest.Y = 0;
            dest.Width = W;
            dest.Height = (H / 2) + 1;
            Image.DrawTo(Screen, source, dest);
        }
        #endregion


        #region Pivot
        /// <summary>
        /// Pivot at a corner. The new picture swings in around the corner (CX, CY), turned by
        /// StartAngle degrees at 0% and upright at 100%. Example: pivot at top left starts at -90,
        /// with the picture standing above the screen, and is at -45 at 50%.
        /// </summary>
        private void Trans056(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress, float CX, float CY, float StartAngle)
        {
            float Angle = StartAngle * (100 - Progress) / 100;
            // Image is drawn with its origin at (0, 0), turned by Angle about (CX, CY). Progress
            // above 100 turns it past upright: 110% with a -90 start gives +9 degrees.
            Image.DrawRotateTo(Screen, 0, 0, CX, CY, Angle);
        }
        #endregion

        #region Slide
        /// <summary>
        /// Source strip from W - X to W, of width X. The destination is Rect narrowed to width X at
        /// Rect's own X. Rect is a struct parameter, so narrowing it here does not change the
        /// caller's value.
        /// </summary>
        private void Trans002(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.X = W - X;
            source.Width = X; Rect.Width = X;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// The window has Rect's size and starts X - W to the left of Image's origin, for example
        /// -600 for W = 800 at 25%. Image column 0 therefore lines up with Rect position W - X, and
        /// only X columns of Image fall inside.
        /// </summary>
        private void Trans003(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.X = X - W;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// The window is shifted down by H - Y. At 0% it starts at H, fully below the picture, and
        /// at 100% it coincides with Rect.
        /// </summary>
        private void Trans019(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.Y = H - Y;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// The window starts at Y - H, which stays negative until 100%, so Image row 0 lines up
        /// with Rect row H - Y.
        /// </summary>
        private void Trans020(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.Y = Y - H;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// Both offsets are positive, (W - X, H - Y), so the window moves up and left toward Rect
        /// as Progress grows.
        /// </summary>
        private void Trans038(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.X = W - X; source.Y = H - Y;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// Horizontal offset W - X combined with a negative vertical offset Y - H.
        /// </summary>
        private void Trans039(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.X = W - X; source.Y = Y - H;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// Both offsets are negative, (X - W, Y - H), and both reach 0 together at 100%.
        /// </summary>
        private void Trans040(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.X = X - W; source.Y = Y - H;
            Image.DrawTo(Screen, source, Rect);
        }
        /// <summary>
        /// Negative horizontal offset X - W combined with a positive vertical offset H - Y.
        /// </summary>
        private void Trans041(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            source.X = X - W; source.Y = H - Y;
            Image.DrawTo(Screen, source, Rect);
        }
        #endregion

        #region Reveal
        /// <summary>
        /// Source and target are the same strip, so the left X columns of Image replace the same
        /// columns of the screen without resizing. The uncovered area grows from the left edge.
        /// </summary>
        private void Trans004(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            RectangleF target = Rect;
            source.Width = X;
            target.Width = X;
            Image.DrawTo(Screen, source, target);

        }
        /// <summary>
        /// Same-rectangle copy of the right strip from W - X to W, so imgB appears in place from
        /// the right edge.
        /// </summary>
        private void Trans005(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            RectangleF target = Rect;

            source.X = W - X;
            source.Width = X;
            target.X = W - X;
            target.Width = X;

            Image.DrawTo(Screen, source, target);
        }
        #endregion

        #region Reveal
        /// <summary>
        /// Same-rectangle copy of the top band with height Y.
        /// </summary>
        private void Trans021(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            RectangleF target = Rect;
            source.Height = Y;
            target.Height = Y;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Same-rectangle copy of the bottom band from H - Y to H.
        /// </summary>
        private void Trans022(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            RectangleF target = Rect;
            source.Y = H - Y;
            source.Height = Y;
            target.Y = H - Y;
            target.Height = Y;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Centred vertical band from (W - X)/2 to W - (W - X)/2, of width X. With W = 800 at 25%,
        /// it covers 300 to 500.
        /// </summary>
        private void Trans010(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            float right;
            RectangleF source = Rect;
            RectangleF target = Rect;
            right = W - (W - X) / 2;
            source.X = (W - X) / 2;
            source.Width = right - source.X;
            target.X = (W - X) / 2;
            target.Width = right - target.X;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Two bands close in on the centre. The left band spans from Rect.Left to X/2 + 1, plus
        /// one more column. The right band spans from W - X/2 - 1 to W, plus one. With W = 800 at
        /// 50%, each is 202 wide, starting at 0 and at 599. At 100% they overlap across the middle.
        /// </summary>
        private void Trans011(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            float right;
            RectangleF source = Rect;
            RectangleF target = Rect;
            right = X / 2 + 1;
            source.Width = right - source.Left + 1;
            target.Width = right - target.Left + 1;
            Image.DrawTo(Screen, source, target);
            right = W;
            // Setting X first matters, because the following width reads source.Left, which is now
            // this new X.
            source.X = W - X / 2 - 1;
            source.Width = right - source.Left + 1;
            target.X = W - X / 2 - 1;
            target.Width = right - target.Left + 1;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Centred horizontal band from (H - Y)/2 to (H + Y)/2, with height Y + 1. In an 800×600
        /// rectangle at 50%, Y = 300, so the band starts at 150 and is 301 high. The target height
        /// reuses source.Y, which holds the same value.
        /// </summary>
        private void Trans027(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            float bottom;
            RectangleF source = Rect;
            RectangleF target = Rect;
            source.Y = (H - Y) / 2;
            bottom = (H + Y) / 2;
            source.Height = bottom - source.Y + 1;
            target.Y = (H - Y) / 2;
            target.Height = bottom - source.Y + 1;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Vertical mirror of Trans011: a top band and a bottom band, each Y/2 + 2 high when
        /// Rect.Top is 0, growing toward the horizontal centre line.
        /// </summary>
        private void Trans028(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            float bottom;
            RectangleF source = Rect;
            RectangleF target = Rect;
            bottom = Y / 2 + 1;
            source.Height = bottom - source.Top + 1;
            target.Height = bottom - target.Top + 1;
            Image.DrawTo(Screen, source, target);
            bottom = H;
            source.Y = H - Y / 2 - 1;
            source.Height = bottom - source.Top + 1;
            target.Y = H - Y / 2 - 1;
            target.Height = bottom - target.Top + 1;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Same-rectangle copy of the top-left block X by Y, so imgB spreads from that corner in
        /// Rect's proportions.
        /// </summary>
        private void Trans042(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            RectangleF target = Rect;
            source.Width = X;
            source.Height = Y;
            target.Width = X;
            target.Height = Y;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Same-rectangle copy of the bottom-left block, starting at y = H - Y.
        /// </summary>
        private void Trans043(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            RectangleF target = Rect;
            source.Width = X;
            source.Y = H - Y;
            source.Height = Y;
            target.Width = X;
            target.Y = H - Y;
            target.Height = Y;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// The block starts at (W - X, H - Y) in both rectangles and keeps Rect's width and height.
        /// </summary>
        private void Trans044(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            RectangleF target = Rect;
            source.X = W - X;
            source.Y = H - Y;
            target.X = W - X;
            target.Y = H - Y;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Same-rectangle copy of the top-right block, starting at x = W - X with height Y.
        /// </summary>
        private void Trans045(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            RectangleF source = Rect;
            RectangleF target = Rect;
            source.X = W - X;
            source.Height = Y;
            target.X = W - X;
            target.Height = Y;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Centred block built from a zeroed RectangleF, so Rect's position plays no part. At
        /// 800×600 and 50%, the block spans x 200.5–600 and y 150.5–450; the float arithmetic keeps
        /// the half pixels from the +1.
        /// </summary>
        private void Trans052(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, right, bottom;
            RectangleF source = new RectangleF();
            RectangleF target = new RectangleF();
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            source.X = (W - X + 1) / 2;
            source.Y = (H - Y + 1) / 2;
            right = (W + X) / 2;
            source.Width = right - source.X;
            bottom = (H + Y) / 2;
            source.Height = bottom - source.Top;

            target.X = (W - X + 1) / 2;
            target.Y = (H - Y + 1) / 2;
            target.Width = right - target.X;
            target.Height = bottom - target.Top;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Four edge bands form a frame that closes toward the centre: top height Y/2, bottom Y/2 +
        /// 1, left width X/2, right X/2 + 1. At 800×600 and 50% these are 150, 151, 200 and 201. At
        /// 100% the bands meet and cover the whole area.
        /// </summary>
        private void Trans053(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, right, bottom;

            RectangleF source = new RectangleF();
            RectangleF target = new RectangleF();

            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            source.X = 0;
            source.Width = W;
            source.Y = 0;
            source.Height = Y / 2;

            target.X = 0;
            target.Width = W;
            target.Y = 0;
            target.Height = Y / 2;
            Image.DrawTo(Screen, source, target);

            source.X = 0;
            source.Width = W;
            source.Y = H - Y / 2;
            bottom = H;
            source.Height = bottom - source.Y + 1;

            target.X = 0;
            target.Width = W;
            target.Y = H - Y / 2;
            target.Height = bottom - target.Y + 1;
            Image.DrawTo(Screen, source, target);

            source.X = 0;
            source.Width = X / 2;
            source.Y = 0;
            source.Height = H;

            target.X = 0;
            target.Width = X / 2;
            target.Y = 0;
            target.Height = H;
            Image.DrawTo(Screen, source, target);

            source.X = W - X / 2;
            right = W;
            source.Width = right - source.X + 1;
            source.Y = 0;
            source.Height = H;

            target.X = W - X / 2;
            target.Width = right - target.X + 1;
            target.Y = 0;
            target.Height = H;

            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Four corner blocks, each (X/2 + 2) by (Y/2 + 2), grow toward the centre: top-left,
        /// bottom-left, bottom-right, top-right. At 800×600 and 50% each block is 202×152, and at
        /// 100% neighbours overlap.
        /// </summary>
        private void Trans054(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, right, bottom;

            // Rectangle converts implicitly to RectangleF, so both rectangles start empty at (0,
            // 0).
            RectangleF source = new Rectangle();
            RectangleF target = new Rectangle();

            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

            source.X = 0;
            source.Y = 0;
            right = X / 2 + 1;
            source.Width = right - source.X + 1;
            bottom = Y / 2 + 1;
            source.Height = bottom - source.Y + 1;

            // Struct assignment, so target is a separate value that the later edits to source do
            // not change.
            target = source;
            Image.DrawTo(Screen, source, target);

            source.X = 0;
            source.Y = H - Y / 2 - 1;
            right = X / 2 + 1;
            bottom = H;
            source.Width = right - source.X + 1;
            source.Height = bottom - source.Y + 1;

            target.X = 0;
            target.Y = H - Y / 2 - 1;
            right = X / 2 + 1;
            bottom = H;
            target.Width = right - target.X + 1;
            target.Height = bottom - target.Y + 1;
            Image.DrawTo(Screen, source, target);

            source.X = W - X / 2 - 1;
            source.Y = H - Y / 2 - 1;
            right = W;
            bottom = H;
            source.Width = right - source.X + 1;
            source.Height = bottom - source.Y + 1;

            target.X = W - X / 2 - 1;
            target.Y = H - Y / 2 - 1;
            target.Width = right - target.X + 1;
            target.Height = bottom - target.Y + 1;
            Image.DrawTo(Screen, source, target);

            source.X = W - X / 2 - 1;
            source.Y = 0;
            right = W;
            bottom = Y / 2 + 1;
            source.Width = right - source.X + 1;
            source.Height = bottom - source.Y + 1;

            target.X = W - X / 2 - 1;
            target.Y = 0;
            target.Width = right - target.X + 1;
            target.Height = bottom - target.Y + 1;
            Image.DrawTo(Screen, source, target);
        }

        #endregion

        #region Push
        /// <summary>
        /// The screen, which EffectProc has already covered with imgA, moves left by X while the
        /// left X columns of Image enter at the right edge. With W = 800 at 25%, old columns
        /// 200–800 go to 0–600 and new columns 0–200 go to 600–800.
        /// </summary>
        private void Trans060(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, right;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);
            RectangleF source = Rect;
            RectangleF target = Rect;
            // src is built from Screen's bitmap before anything is overlaid, so it carries imgA as
            // EffectProc drew it.
            JBitmap src = new JBitmap(Screen.GetBitmap());

            source.X = X;
            right = W;
            source.Width = right - source.X;

            target.X = 0;
            right = W - X;
            target.Width = right - target.X;
            src.DrawTo(Screen, source, target);
            source.X = 0;
            source.Width = X;
            target.X = W - X;
            right = W;
            target.Width = right - target.X;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Mirror of Trans060. Old columns 0 to W - X move to X to W, and the right X columns of
        /// Image fill 0 to X. With W = 800 at 25%, old 0–600 goes to 200–800 and new 600–800 goes
        /// to 0–200.
        /// </summary>
        private void Trans061(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, right;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);
            RectangleF source = Rect;
            RectangleF target = Rect;
            JBitmap src = new JBitmap(Screen.GetBitmap());

            source.X = 0;
            right = W - X;
            source.Width = right - source.X;

            target.X = X;
            right = W;
            target.Width = right - target.X;
            src.DrawTo(Screen, source, target);
            source.X = W - X;
            right = W;
            source.Width = right - source.X;
            target.X = 0;
            right = X;
            target.Width = right - target.X;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// The remaining old columns from X on are drawn into a target that still has Rect's full
        /// width at x 0. Then the left X + 1 columns of Image go into the strip from W - X, which
        /// is X + 1 wide and drawn over the right end.
        /// </summary>
        private void Trans062(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, right;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);
            RectangleF source = Rect;
            RectangleF target = Rect;
            JBitmap src = new JBitmap(Screen.GetBitmap());

            source.X = X;
            right = W;
            source.Width = right - source.X + 1;

            target.X = 0;
            src.DrawTo(Screen, source, target);
            source.X = 0;
            right = X;
            source.Width = right - source.X + 1;
            target.X = W - X;
            right = W;
            target.Width = W - target.X + 1;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// The old columns 0 to W - X (+1) go into a target W + 1 wide at x 0. Then the right
        /// columns of Image from W - X go into the strip from 0, which is X + 1 wide and drawn over
        /// the left end.
        /// </summary>
        private void Trans063(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, right;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);
            RectangleF source = Rect;
            RectangleF target = Rect;
            JBitmap src = new JBitmap(Screen.GetBitmap());

            source.X = 0;
            right = W - X;
            source.Width = right - source.X + 1;

            target.X = 0;
            right = W;
            target.Width = right - target.X + 1;
            src.DrawTo(Screen, source, target);
            source.X = W - X;
            right = W;
            source.Width = right - source.X + 1;
            target.X = 0;
            right = X;
            target.Width = right - target.X + 1;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Image is drawn first, as a full-size window offset by Y - H. The old screen goes on top
        /// second, as a full-size window starting at row Y. So rows Y to H of the old picture fill
        /// the top H - Y rows.
        /// </summary>
        private void Trans064(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);
			RectangleF source = Rect;
			RectangleF target = Rect;
            JBitmap src = new JBitmap(Screen.GetBitmap());

            // This reassignment leaves source equal to Rect again before only its Y changes.
            source = Rect;
            source.Y = Y - H;
            Image.DrawTo(Screen, source, Rect);
            target = Rect;
            target.Y = Y;
            src.DrawTo(Screen, target, Rect);
        }
        /// <summary>
        /// Old rows 0 to H - Y move down to start at Y, then the bottom Y rows of Image fill rows 0
        /// to Y. Each height carries one extra row. With H = 600 at 50% in an 800-wide rectangle, Y
        /// = 300, so old 0–300 goes to 300–600 and new 300–600 goes to 0–300.
        /// </summary>
        private void Trans065(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, bottom;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);
            RectangleF source = Rect;
            RectangleF target = Rect;
            JBitmap src = new JBitmap(Screen.GetBitmap());

            source.Y = 0;
            bottom = H - Y;
            source.Height = bottom - source.Y + 1;

            target.Y = Y;
            bottom = H;
            target.Height = bottom - target.Y + 1;
            src.DrawTo(Screen, source, target);

            source.Y = H - Y;
            bottom = H;
            source.Height = bottom - source.Y + 1;

            target.Y = 0;
            bottom = Y;
            target.Height = bottom - target.Y + 1;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// Like Trans064, but the old screen's window starting at row Y is H - Y + 1 high and is
        /// drawn into the full Rect.
        /// </summary>
        private void Trans066(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, bottom;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);
			RectangleF source = Rect;
			RectangleF target = Rect;
            JBitmap src = new JBitmap(Screen.GetBitmap());

            source = Rect;
            source.Y = Y - H;
            Image.DrawTo(Screen, source, Rect);
            target = Rect;
            target.Y = Y;
            bottom = H;
            target.Height = bottom - target.Y + 1;
            src.DrawTo(Screen, target, Rect);
        }
        /// <summary>
        /// Image is drawn as a full-size window offset down by H - Y. Then the old screen's rows 0
        /// to H - Y (+1) are drawn into the full Rect on top.
        /// </summary>
        private void Trans067(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, bottom;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);
			RectangleF source = Rect;
			RectangleF target = Rect;
            JBitmap src = new JBitmap(Screen.GetBitmap());

            source = Rect;
            source.Y = H - Y;
            Image.DrawTo(Screen, source, Rect);
            target = Rect;
            target.Y = 0;
            bottom = H - Y;
            target.Height = bottom - target.Y + 1;
            src.DrawTo(Screen, target, Rect);
        }
        #endregion

        #region Shrink
        /// <summary>
        /// The source window keeps Rect's X and is 2W - X wide. It narrows from twice Rect's width
        /// at 0% to exactly W at 100%; with W = 800 at 50% it is 1200 wide.
        /// </summary>
        private void Trans006(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice, right;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

			RectangleF source = Rect;
			RectangleF target = Rect;
            right = 2 * W - X;
            source.Width = right - source.X;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// The left edge moves from -W at 0% to 0 at 100%, while the right edge stays at X - W +
        /// (2W - X + 1) = W + 1 for every Progress.
        /// </summary>
        private void Trans007(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

			RectangleF source = Rect;
			RectangleF target = Rect;
            source.X = X - W;
            source.Width = 2 * W - X + 1;
            Image.DrawTo(Screen, source, target);
        }
        /// <summary>
        /// The window runs from X - W to 2W - X, so its midpoint is always W/2. It shrinks about
        /// the centre from -W to 2W at 0% down to exactly 0 to W at 100%.
        /// </summary>
        private void Trans008(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
            float W, H, X, Y, Slice;
            CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

			RectangleF source = Rect;
			RectangleF target = Rect;
            source.X = X - W;
            source.Width = 2 * (W - X) + W;
            Image.DrawTo(Screen, source, target);
        }
        #endregion

        #region Dissolve
        /// <summary>
        /// Cross-fade. Image is drawn fully, then the earlier screen (imgA) is drawn over it with
        /// opacity 255 - op, so the old picture fades out. At 50%, op = Math.Round(127.5) = 128 by
        /// round-to-even, which gives opacity 127. Progress must stay within 0–100 for op to fit in
        /// a byte.
        /// </summary>
        private void Trans201(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress)
        {
			RectangleF target = Rect;
            byte op = (byte)Math.Round((Progress * 255.0f / 100.0f));

            // Buf is built from Screen before Image is drawn, so it still shows imgA.
            JBitmap Buf = new JBitmap(Screen.GetBitmap());
            Buf.SetOpacity((byte)(255 - op));
            Image.DrawTo(Screen, target, Rect);
            Buf.DrawTo(Screen, target, Rect);
        }
        /// <summary>
        /// Fades through bkColor in two halves. Up to 50%, the old screen is drawn over the plain
        /// colour with falling opacity; after 50%, Image is drawn over the colour with rising
        /// opacity. At 25%, op = 255 - 128 = 127. At 50% only the colour shows. At 75%, op = 128.
        /// At 100%, op = 255.
        /// </summary>
        private void Trans202(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress, System.Drawing.Color bkColor)
        {
			RectangleF target = Rect;
            byte op;
            JBitmap Buf;

            if (Progress <= 50.0f)
            {
                op = (byte)(255 - (byte)Math.Round(2 * Progress * 255.0f / 100.0f));
                // Buf is created before Clear runs, while Screen still shows imgA.
                Buf = new JBitmap(Screen.GetBitmap());
                Screen.Clear(bkColor);
                Buf.SetOpacity(op);
                Buf.DrawTo(Screen, target, Rect);
            }
            else
            {
                // Measured from the midpoint, so opacity restarts at 0 just after 50% and reaches
                // 255 at 100%.
                op = (byte)Math.Round(2 * ((Progress - 50.0f)) * 255.0f / 100.0f);
                Buf = new JBitmap(Image.GetBitmap());
                Buf.SetOpacity(op);
                Screen.Clear(bkColor);
                Buf.DrawTo(Screen, target, Rect);
            }
        }

        #endregion

        #region Flip
        /// <summary>
        /// The screen is cut into strips SW wide. In each strip a slice of imgB whose width is
        /// Progress * SW / 100 grows from the left, while imgA is drawn shifted right by that
        /// width. With SW = 8 at 50%, each slice is 4 wide. The loop runs once per strip start 0,
        /// SW, 2·SW and so on below Rect.Width, so 100 times for width 800.
        /// </summary>
        private void Trans210(JBitmap Screen, JBitmap imgA, JBitmap imgB, RectangleF Rect, float Progress, int SW)
        {
            RectangleF targetRect = Rect;
			RectangleF sourceRect = Rect;
			RectangleF target8 = Rect;

            target8.Width = Progress * SW / 100;
            sourceRect.X = 0;
            target8.X = 0;
            targetRect.X = target8.Width;
            // The rectangle named targetRect is passed first and sourceRect second; the same
            // order, target8 then sourceRect, holds in the loop.
            imgA.DrawTo(Screen, targetRect, sourceRect);
            // For strip i the second rectangle starts at i + SW - w and the first at i, both w
            // wide. With SW = 8 and w = 4 the first pair is 4–8 and 0–4.
            sourceRect.X = SW - target8.Width;
            sourceRect.Width = target8.Width;
			for (int i = 0; i < Rect.Width; i += SW)
			{
				imgB.DrawTo(Screen, target8, sourceRect);
				sourceRect.X += SW;
				target8.X += SW;
			}
        }
        /// <summary>
        /// Right-to-left counterpart of Trans210. imgA shifts left by the slice width, and the
        /// slices sit at the right end of each strip. The loop counts i from Rect.Width down to 0
        /// inclusive, so width 800 with SW = 8 runs 101 times. At 50% the first pair is target8 at
        /// 796 and sourceRect at 792, each 4 wide.
        /// </summary>
        private void Trans211(JBitmap Screen, JBitmap imgA, JBitmap imgB, RectangleF Rect, float Progress, int SW)
        {
            RectangleF targetRect = Rect;
			RectangleF sourceRect = Rect;
            RectangleF target8 = Rect;

            target8.Width = Progress * SW / 100;
            sourceRect.X = 0;
            target8.X = 0;
            targetRect.X = -target8.Width;
            imgA.DrawTo(Screen, targetRect, sourceRect);
            sourceRect.X = Rect.Width - SW;
            sourceRect.Width = target8.Width;
            target8.X = Rect.Width - target8.Width;
			for (float i = Rect.Width; i >= 0; i -= SW)
			{
				imgB.DrawTo(Screen, target8, sourceRect);
				sourceRect.X -= SW;
				target8.X -= SW;
			}
        }
        /// <summary>
        /// Vertical form of Trans210. The slice height is Progress * SW / 100, imgA shifts down by
        /// it, and the loop steps Y by SW until Rect.Height.
        /// </summary>
        private void Trans212(JBitmap Screen, JBitmap imgA, JBitmap imgB, RectangleF Rect, float Progress, int SW)
        {
            RectangleF targetRect = Rect;
            RectangleF sourceRect = Rect;
            RectangleF target8 = Rect;

            target8.Height = Progress * SW / 100;
            targetRect.Y = target8.Height;
            imgA.DrawTo(Screen, targetRect, sourceRect);
            sourceRect.Y = SW - target8.Height;
            sourceRect.Height = target8.Height;
            for (int i = 0; i < Rect.Height; i += SW)
            {
				imgB.DrawTo(Screen, target8, sourceRect);
				sourceRect.Y += SW;
				target8.Y += SW;
            }
        }
        /// <summary>
        /// Vertical form of Trans211. imgA shifts up by the slice height, and the loop walks from
        /// Rect.Height down to 0, moving both rectangles up by SW each time.
        /// </summary>
        private void Trans213(JBitmap Screen, JBitmap imgA, JBitmap imgB, RectangleF Rect, float Progress, int SW)
        {
            RectangleF targetRect = Rect;
            RectangleF sourceRect = Rect;
            RectangleF target8 = Rect;

            target8.Height = Progress * SW / 100;
            sourceRect.Width = Rect.Width;
            target8.Width = Rect.Width;
            targetRect.Width = Rect.Width;
            targetRect.Y = -target8.Height;
            imgA.DrawTo(Screen, targetRect, sourceRect);
            sourceRect.Y = Rect.Height - SW;
            sourceRect.Height = target8.Height;
            target8.Y = Rect.Height - target8.Height;
			for (float i = Rect.Height; i >= 0; i -= SW)
			{
				imgB.DrawTo(Screen, target8, sourceRect);
				sourceRect.Y -= SW;
				target8.Y -= SW;
			}
		}
		#endregion

		#region Blinds
		/// <summary>
		/// The opening point X from CalcParams selects a strip: (int)(X / SW) * SW truncates to
		/// that strip's start. The partial width X % SW is centred in the strip by adding SW / 2 -
		/// width / 2. Then everything left of the strip is copied in place. With W = 800 at 25.5%,
		/// X = 204 and SW = 8: strip 200, partial width 4 at 202, solid 0–200.
		/// </summary>
		private void Trans218(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress, int SW)
		{
			float W, H, X, Y, Slice;
			CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

			RectangleF source = Rect;
			RectangleF target = Rect;

			source.Width = SW;
			source.X = (int)(X / SW) * SW;
			source.Height = H;
			target.Width = X % SW;
			target.X = source.X - target.Width / 2 + SW / 2;
			// Here the rectangle named target is passed first and source second.
			Image.DrawTo(Screen, target, source);
			source.Width = source.X;
			source.X = 0;
			Image.DrawTo(Screen, source, source);
		}

		/// <summary>
		/// Vertical form of Trans218, using Y. At 800×600 and 50%, Y = 300 and SW = 8: the strip
		/// starts at 296, the partial height is 4 at y 298, and rows 0–296 are copied in place.
		/// </summary>
		private void Trans219(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress, int SW)
		{
			float W, H, X, Y, Slice;
			CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

			RectangleF source = Rect;
			RectangleF target = Rect;

			source.Height = SW;
			source.Y = (int)(Y / SW) * SW;
			target.Height = Y % SW;
			target.Y = source.Y - target.Height / 2 + SW / 2;
			Image.DrawTo(Screen, target, source);
			source.Height = source.Y;
			source.Y = 0;
			Image.DrawTo(Screen, source, source);
		}

		/// <summary>
		/// Strips are counted from the right. The open strip starts at (int)((Rect.Width - X) / SW)
		/// * SW, and the copied band starts one strip later and is X wide. With width 800, X = 204
		/// and SW = 8: the strip starts at 592, the partial slice is 4 wide at 594, and the band
		/// runs from 600 to 804.
		/// </summary>
		private void Trans220(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress, int SW)
		{
			float W, H, X, Y, Slice;
			CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

			RectangleF source = Rect;
			RectangleF target = Rect;

			source.Width = SW;
			source.X = (int)((Rect.Width - X) / SW) * SW;
			source.Height = H;
			target.Width = X % SW;
			target.X = source.X - target.Width / 2 + SW / 2;
			Image.DrawTo(Screen, target, source);
			source.X += SW;
			source.Width = X;
			Image.DrawTo(Screen, source, source);
		}

		/// <summary>
		/// Bottom-up form of Trans220, using Y. At 800×600 and 50% with SW = 8: the strip starts at
		/// 296, the partial slice is 4 high at 298, and the band starts at 304 and is 304 high.
		/// </summary>
		private void Trans221(JBitmap Screen, JBitmap Image, RectangleF Rect, float Progress, int SW)
		{
			float W, H, X, Y, Slice;
			CalcParams(Rect, Progress, out W, out H, out X, out Y, out Slice);

			RectangleF source = Rect;
			RectangleF target = Rect;

			source.Height = SW;
			source.Y = (int)((Rect.Height - Y) / SW) * SW;
			target.Height = Y % SW;
			target.Y = source.Y - target.Height / 2 + SW / 2;
			Image.DrawTo(Screen, target, source);
			source.Height = Rect.Height - source.Y;
			source.Y += SW;
			Image.DrawTo(Screen, source, source);
		}

		#endregion
	}
}
