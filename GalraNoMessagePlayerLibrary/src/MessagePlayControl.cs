/*
 * Renders one MessageFrame as a sequence of bitmaps, one per getNextFrame call, passing through an
 * enter stage, a hold stage and a leave stage. Each stage counts its own ticks, and elapsed time
 * is that count times frameInterval. The enter and hold stages end once their action's duration no
 * longer exceeds the elapsed time, while the leave stage runs until the caller stops. Each drawing
 * tick goes through drawFrameActionOnCanvas, which composes the selected layers and every element,
 * then applies the frame action's effect onto the shared canvas. TimeEscaped advances the current
 * counter without drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalraNoMessagePlayerLibrary
{
    class MessagePlayControl
    {
        /// <summary>
        /// getNextFrame draws on this one bitmap and returns it. Every call returns this same
        /// object, so a caller that keeps a picture must copy it before the next call.
        /// </summary>
        private Bitmap bmpCanvas;
        /// <summary>
        /// Backdrop drawn under the frame enter action, so an enter transition reveals the new
        /// content over the previous frame's picture.
        /// </summary>
        public Bitmap bmpLastFrame;

        // properties
        private int m_intFrameActionStage;
        /// <summary>
        /// Set to false after the first stage-0 call resets and redraws the layers, so that reset
        /// runs at most once per control.
        /// </summary>
        private bool m_blFrameStart = true;

        /// <summary>
        /// The length of one tick, in the same unit as action durations and start times. Elapsed
        /// time in a stage is that stage's counter times this value.
        /// </summary>
        public double frameInterval;
        /// <summary>
        /// Tick counters for the enter, hold and leave stages. They are doubles so that TimeEscaped
        /// can add fractional ticks. For m_intFrameActionStage, 0 is enter, 1 is hold and any other
        /// value is leave.
        /// </summary>
        public double currFrameInAction;
        public double currFrameHoldAction;
        public double currFrameLeaveAction;
        private MessageFrame m_objCurFrame;
        /// <summary>
        /// One action list per element, in element order; element i is drawn against list i.
        /// </summary>
        private MessageElementActionList[] m_sortedMessageActionList;



        /// <summary>
        /// Returns bmpCanvas after at most one drawing step for the current stage. A call that only
        /// switches to the next stage draws nothing and returns the previous picture.
        /// </summary>
        public Bitmap getNextFrame()
        {

            // The enter stage does not clear the canvas, because drawFrameActionOnCanvas paints
            // bmpLastFrame under the enter effect.
            if (m_intFrameActionStage == 0)
            {
                //first play FrameAction List
                if (m_blFrameStart)
                {
                    // First call only: reset both layers and rebuild their canvases before
                    // anything is composed from them. A control built for a frame without an enter
                    // action starts in stage 1 and never runs this.
                    m_objCurFrame.ImageLayer.resetContent();
                    m_objCurFrame.TextLayer.resetContent();
                    m_objCurFrame.ImageLayer.updateCanvas();
                    m_objCurFrame.TextLayer.updateCanvas();
                    m_blFrameStart = false;
                }

                // Draws while the enter action's duration still exceeds the elapsed time. Example:
                // with duration 1000 and interval 40, ticks 0 to 24 are drawn (elapsed 0 to 960).
                // At tick 25 the elapsed 1000 is not less than the duration, so the stage moves
                // on.
                if (m_objCurFrame.FrameInAction.Duration > currFrameInAction * frameInterval)
                {
                    using (Graphics g = Graphics.FromImage(bmpCanvas))
                    {
                        drawFrameActionOnCanvas(g, m_objCurFrame.FrameInAction);
                        currFrameInAction++;
                    }
                }
                else
                {
                    m_intFrameActionStage = 1;
                }
            }
            else if (m_intFrameActionStage == 1)
            {
                // The hold stage ends by the same rule against FrameHoldAction's duration. It
                // clears to black first, since only the enter stage draws a backdrop.
                if (m_objCurFrame.FrameHoldAction.Duration > currFrameHoldAction * frameInterval)
                {
                    using (Graphics g = Graphics.FromImage(bmpCanvas))
                    {
                        g.Clear(Color.Black);

                        drawFrameActionOnCanvas(g, m_objCurFrame.FrameHoldAction);
                        currFrameHoldAction++;
                    }
                }
                else
                {
                    m_intFrameActionStage = 2;
                }
            }
            else
            {
                // The leave stage has no end test: it draws and counts on every call. If
                // FrameLeaveAction is null, drawFrameActionOnCanvas returns at once and the canvas
                // is left plain black.
                using (Graphics g = Graphics.FromImage(bmpCanvas))
                {
                    g.Clear(Color.Black);
                    drawFrameActionOnCanvas(g, m_objCurFrame.FrameLeaveAction);
                    currFrameLeaveAction++;
                }
            }

            return bmpCanvas;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mpg">Messages to be displayed</param>
        /// <param name="width">Canvas Width</param>
        /// <param name="height">Canvas Height</param>
        /// <param name="interval">Interval between frame to frame</param>
        public MessagePlayControl(MessageFrame mpg, int width, int height, int interval, Bitmap LastFrame)
        {
            m_objCurFrame = mpg;

            m_sortedMessageActionList = new MessageElementActionList[mpg.getElementCount()];
            for (int i = 0; i < mpg.getElementCount(); i++)
            {
                // Each element's MessageElementActionList is built once here and then reused on
                // every tick.
                m_sortedMessageActionList[i] = new MessageElementActionList(mpg.getElementByIndex(i).ActionList);
            }

            // The canvas size is fixed here, and the offsets in both drawing methods are computed
            // from bmpCanvas.Width and Height.
            bmpCanvas = new Bitmap(width, height);

            frameInterval = interval;
            currFrameHoldAction = 0;
            currFrameInAction = 0;

            // Without a previous picture, the enter backdrop is a black bitmap of the canvas size.
            if (LastFrame != null)
                bmpLastFrame = LastFrame;
            else
            {
                bmpLastFrame = new Bitmap(width, height);

                using (Graphics g = Graphics.FromImage(bmpLastFrame))
                {
                    g.Clear(Color.Black);
                }
            }

            //in some case frameActionList be null
            if (m_objCurFrame.FrameInAction == null)
                m_intFrameActionStage = 1;
            else
                m_intFrameActionStage = 0;

        }

        /// <summary>
        /// Looks up the element's action at the hold-stage time only. During the enter stage
        /// currFrameHoldAction is still 0, so every element is drawn with its action at time 0.
        /// </summary>
        public void drawElementActionOnCanvas(Graphics g, MessageElement element, MessageElementActionList actionlist)
        {
            MessageAction action = actionlist.GetAction((int)(currFrameHoldAction * frameInterval));
            if (action == null)
                return;

            // Nothing is drawn before the element's enter time or after its leave.
            if (actionlist.GetCurrentActionStatus() == MessageElementActionList.ActionStatusAfterLeave
                || actionlist.GetCurrentActionStatus() == MessageElementActionList.ActionStatusBeforeEnter)
                return;

            // Time since the current action started. It is measured against action.Duration to get
            // the progress of push and travel out.
            double currTime = currFrameHoldAction * frameInterval - action.StartTime;
            Bitmap element_canvas = element.getCanvas();
            if (action == null)
                return;
            Point drawingPoint = new Point(0, 0);
            drawingPoint.X = element.X;
            drawingPoint.Y = element.Y;

            // Cases with empty bodies draw nothing, so an element whose current action is one of
            // them is missing from that tick. Codes with no case are skipped the same way.
            switch (action.Action)
            {
                case MessageAction.ActionHoldNone: //none
                    g.DrawImageUnscaled(element.getCanvas(), drawingPoint);
                    break;
                case MessageAction.ActionHoldDimming: //dimming
                    break;
                case MessageAction.ActionHoldFlash: //flash
                    break;
                case MessageAction.ActionHoldGhost: //ghost
                    break;
                case MessageAction.ActionHoldSpinClockwise: //spin
                    break;
                case MessageAction.ActionHoldSpinCounterClockwize: //counter spin
                    break;
                // Push starts the element displaced by the full offset and slides it back to X,Y
                // as currTime nears Duration. Example: canvas height 64, Y 10, direction N gives
                // offset 54, so the element is drawn at Y 64 at the start, 37 halfway and 10 at
                // the end. S starts at -Height, E at -Width and W at the canvas's right edge.
                case MessageAction.ActionEnterPush: //push
                    int offsetX = 0;
                    int offsetY = 0;
                    if (action.Direction == MessageAction.DirectionN)
                    {
                        offsetY = bmpCanvas.Height - element.Y;
                        drawingPoint.Y += (int)(offsetY * (action.Duration - currTime) / action.Duration);
                        g.DrawImageUnscaled(element.getCanvas(), drawingPoint);
                    }
                    if (action.Direction == MessageAction.DirectionS)
                    {
                        offsetY = element.Y + element.Height;
                        drawingPoint.Y -= (int)(offsetY * (action.Duration - currTime) / action.Duration);
                        g.DrawImageUnscaled(element.getCanvas(), drawingPoint);
                    }
                    if (action.Direction == MessageAction.DirectionE)
                    {
                        offsetX = element.X + element.Width;
                        drawingPoint.X -= (int)(offsetX * (action.Duration - currTime) / action.Duration);
                        g.DrawImageUnscaled(element.getCanvas(), drawingPoint);
                    }
                    if (action.Direction == MessageAction.DirectionW)
                    {
                        offsetX = bmpCanvas.Width - element.X;
                        drawingPoint.X += (int)(offsetX * (action.Duration - currTime) / action.Duration);
                        g.DrawImageUnscaled(element.getCanvas(), drawingPoint);
                    }
                    break;
                case MessageAction.ActionEnterDissolve: //dissovle
                    break;
                case MessageAction.ActionEnterSpin: //spin
                    break;
                case MessageAction.ActionLeaveFadeOut: //fadeout
                    break;
                // Travel out uses the same offsets and directions, but the offset grows from 0 at
                // the action start to the full offset at its end. So N ends at the bottom edge, S
                // at -Height, E at -Width and W at the right edge.
                case MessageAction.ActionLeaveTravelOut: //Travel
                    offsetX = 0;
                    offsetY = 0;
                    if (action.Direction == MessageAction.DirectionN)
                    {
                        offsetY = bmpCanvas.Height - element.Y;
                        drawingPoint.Y += (int)(offsetY * currTime / action.Duration);
                        g.DrawImageUnscaled(element.getCanvas(), drawingPoint);
                    }
                    if (action.Direction == MessageAction.DirectionS)
                    {
                        offsetY = element.Y + element.Height;
                        drawingPoint.Y -= (int)(offsetY * currTime / action.Duration);
                        g.DrawImageUnscaled(element.getCanvas(), drawingPoint);
                    }
                    if (action.Direction == MessageAction.DirectionE)
                    {
                        offsetX = element.X + element.Width;
                        drawingPoint.X -= (int)(offsetX * currTime / action.Duration);
                        g.DrawImageUnscaled(element.getCanvas(), drawingPoint);
                    }
                    if (action.Direction == MessageAction.DirectionW)
                    {
                        offsetX = bmpCanvas.Width - element.X;
                        drawingPoint.X += (int)(offsetX * currTime / action.Duration);
                        g.DrawImageUnscaled(element.getCanvas(), drawingPoint);
                    }
                    break;
            }
        }

        /// <summary>
        /// Composes the layers and elements into a transparent bitmap, then draws that bitmap onto
        /// g with the given action's effect. getNextFrame calls this once per drawing tick with the
        /// current stage's action.
        /// </summary>
        public void drawFrameActionOnCanvas(Graphics g, MessageAction action)
        {
            if (action == null)
                return;

            try
            {
                // some var
                double currFrameActionTimeSpan = currFrameInAction * frameInterval;
                // Elapsed enter and hold times. The enter effects measure progress with the first,
                // and flash with the second.
                double currFrameHoldActionTimeSpan = currFrameHoldAction * frameInterval;
                // Enter progress is always relative to FrameInAction's duration, even when the
                // action passed in is the hold or leave action; a frame without one has none.
                double FrameActionDuration = m_objCurFrame.FrameInAction != null ? m_objCurFrame.FrameInAction.Duration : 0;

                // draw elements
                using (Bitmap bmpElements = new Bitmap(bmpCanvas.Width, bmpCanvas.Height))
                {
                    // Layers go down first and elements on top of them, in element index order, so
                    // a later element covers an earlier one.
                    using (Graphics g_element = Graphics.FromImage(bmpElements))
                    {
                        g_element.Clear(Color.Transparent);

                        // element id 0: both layers, 1: text layer only, 2: image layer only
                        if (action.elementID == 0 || action.elementID == 2)
                            g_element.DrawImageUnscaled(m_objCurFrame.ImageLayer.getCanvas(), new Point(0, 0));
                        if (action.elementID == 0 || action.elementID == 1)
                            g_element.DrawImageUnscaled(m_objCurFrame.TextLayer.getCanvas(), new Point(0, 0));

                        for (int i = 0; i < m_objCurFrame.getElementCount(); i++)
                        {
                            drawElementActionOnCanvas(g_element, m_objCurFrame.getElementByIndex(i), m_sortedMessageActionList[i]);
                        }
                    }

                    Point drawingPoint = new Point(0, 0);
                    // Backdrop first in the enter stage; every action case then draws only the
                    // newly appearing part over it.
                    if (m_intFrameActionStage == 0)
                        g.DrawImageUnscaled(bmpLastFrame, 0, 0);
                    // With element id 1 the image layer is drawn straight onto the canvas under
                    // the effect. With id 2 the text layer is drawn over everything after the
                    // switch. Either way, the layer left out of bmpElements appears without the
                    // transition.
                    if (action.elementID == 1)
                        g.DrawImageUnscaled(m_objCurFrame.ImageLayer.getCanvas(), new Point(0, 0));

                    switch (action.Action)
                    {
                        //Hold Action
                        case MessageAction.ActionHoldNone: //none
                            // Plain hold: the whole composite is drawn at the origin.
                            g.DrawImageUnscaled(bmpElements, drawingPoint);
                            break;
                        case MessageAction.ActionHoldSpinClockwise: //spin
                            break;
                        case MessageAction.ActionHoldFlash: //flash
                            // Blinks with a half period of 300, starting hidden. Elapsed 0 to 299
                            // draws nothing, 300 to 599 draws the composite, and 600 hides it
                            // again.
                            if ((int)(currFrameHoldActionTimeSpan / 300) % 2 > 0)
                            {
                                g.DrawImageUnscaled(bmpElements, drawingPoint);
                            }
                            else
                            {

                            }
                            break;
                        case MessageAction.ActionHoldSpinCounterClockwize: //counter spin
                            break;
                        case MessageAction.ActionHoldDimming: //dimming
                            break;
                        case MessageAction.ActionHoldGhost: //ghost
                            break;

                        //Unrepeatable
                        case MessageAction.ActionEnterSpin: //spin
                            break;
                        case MessageAction.ActionEnterWipe: //wipe

                            // A north wipe reveals a strip at the bottom that grows upward. Source
                            // and destination rectangles are the same, so the content stays in
                            // place. Example: height 64, duration 1000 and elapsed 250 give Y 48
                            // and a 16-pixel strip.
                            if (action.Direction == MessageAction.DirectionN)
                            {
                                //action 8
                                drawingPoint.Y = (int)(bmpCanvas.Height * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                Rectangle rect = new Rectangle(drawingPoint.X,
                                                                drawingPoint.Y,
                                                                bmpCanvas.Width - drawingPoint.X,
                                                                bmpCanvas.Height - drawingPoint.Y);
                                // At elapsed 0 the strip has height 0, and this test skips the
                                // empty rectangle.
                                if (rect.Height > 0 && rect.Width > 0)
                                    g.DrawImage(bmpElements, rect, rect, GraphicsUnit.Pixel);
                            }

                            if (action.Direction == MessageAction.DirectionS)
                            {
                                //action 2
                                drawingPoint.Y = (int)(-bmpCanvas.Height * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                Rectangle rect = new Rectangle(drawingPoint.X,
                                                                drawingPoint.Y,
                                                                bmpCanvas.Width - drawingPoint.X,
                                                                bmpCanvas.Height - drawingPoint.Y);
                                if (rect.Height > 0 && rect.Width > 0)
                                    g.DrawImage(bmpElements, rect, rect, GraphicsUnit.Pixel);
                            }

                            // An east wipe reveals a strip at the right edge that grows leftward,
                            // computed the same way along X.
                            if (action.Direction == MessageAction.DirectionE)
                            {
                                //action 6
                                drawingPoint.X = (int)(bmpCanvas.Width * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                Rectangle rect = new Rectangle(drawingPoint.X,
                                                                drawingPoint.Y,
                                                                bmpCanvas.Width - drawingPoint.X,
                                                                bmpCanvas.Height - drawingPoint.Y);
                                if (rect.Height > 0 && rect.Width > 0)
                                    g.DrawImage(bmpElements, rect, rect, GraphicsUnit.Pixel);

                            }

                            if (action.Direction == MessageAction.DirectionW)
                            {
                                //action 4
                                drawingPoint.X = (int)(-bmpCanvas.Width * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                Rectangle rect = new Rectangle(drawingPoint.X,
                                                                drawingPoint.Y,
                                                                bmpCanvas.Width - drawingPoint.X,
                                                                bmpCanvas.Height - drawingPoint.Y);
                                if (rect.Height > 0 && rect.Width > 0)
                                    g.DrawImage(bmpElements, rect, rect, GraphicsUnit.Pixel);
                            }
                            break;
                        case MessageAction.ActionEnterDissolve: //dissovle
                            // Draws the full composite, then covers it with black whose alpha
                            // falls as time passes. Example: duration 1000 and elapsed 500 give
                            // 500*255/1000 = 127 and alpha 128. Within the enter stage, elapsed
                            // stays below the duration, so alpha stays within 1 to 255.
                            g.DrawImage(bmpElements, 0, 0);
                            g.FillRectangle(new SolidBrush(Color.FromArgb(255 - (int)(currFrameActionTimeSpan * 255 / FrameActionDuration), 0, 0, 0)), new Rectangle(0, 0, bmpElements.Width, bmpElements.Height));
                            break;
                        case MessageAction.ActionEnterBlinds: //blinds
                            // Eight horizontal bands, each starting at a multiple of Height/8,
                            // open downward together. Example: height 64, duration 1000 and
                            // elapsed 500 give bands 4 pixels tall at Y 0, 8, ..., 56.
                            for (int i = 0; i < 8; i++)
                            {
                                g.DrawImage(bmpElements, new Rectangle(0, i * bmpElements.Height / 8
                                                                , bmpElements.Width, (int)(bmpElements.Height * currFrameActionTimeSpan / 8 / FrameActionDuration))
                                    , new Rectangle(0, i * bmpElements.Height / 8
                                                                , bmpElements.Width
                                                                , (int)(bmpElements.Height * currFrameActionTimeSpan / 8 / FrameActionDuration))
                                                                , GraphicsUnit.Pixel);
                            }
                            break;
                        case MessageAction.ActionEnterWink: //wink
                            break;
                        case MessageAction.ActionEnterPush: //push
                            // Push slides the whole composite in from outside the canvas: N from
                            // below, S from above, E from the right and W from the left. At
                            // elapsed 250 of 1000 with height 64, N is drawn at Y 48.
                            if (action.Direction == MessageAction.DirectionN)
                            {
                                //action 8
                                drawingPoint.Y = (int)(bmpCanvas.Height * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                g.DrawImageUnscaled(bmpElements, drawingPoint);
                            }

                            if (action.Direction == MessageAction.DirectionS)
                            {
                                //action 2
                                drawingPoint.Y = (int)(-bmpCanvas.Height * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                g.DrawImageUnscaled(bmpElements, drawingPoint);
                            }

                            if (action.Direction == MessageAction.DirectionE)
                            {
                                //action 6
                                drawingPoint.X = (int)(bmpCanvas.Width * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                g.DrawImageUnscaled(bmpElements, drawingPoint);
                            }
                            if (action.Direction == MessageAction.DirectionW)
                            {
                                //action 4
                                drawingPoint.X = (int)(-bmpCanvas.Width * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                g.DrawImageUnscaled(bmpElements, drawingPoint);
                            }
                            break;

                        case MessageAction.ActionEnterExpands: //expands
                            // Expands scales the whole composite into the rectangle from
                            // drawingPoint to the bottom-right corner. For N the picture is
                            // squeezed into a bottom strip that grows to full height, and for E
                            // into a right strip that grows to full width.
                            if (action.Direction == MessageAction.DirectionN)
                            {
                                //action 8
                                drawingPoint.Y = (int)(bmpCanvas.Height * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                g.DrawImage(bmpElements, drawingPoint.X, drawingPoint.Y
                                                        , bmpCanvas.Width - drawingPoint.X, bmpCanvas.Height - drawingPoint.Y);
                            }

                            if (action.Direction == MessageAction.DirectionS)
                            {
                                //action 2
                                drawingPoint.Y = (int)(-bmpCanvas.Height * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                g.DrawImage(bmpElements, drawingPoint.X, drawingPoint.Y
                                                        , bmpCanvas.Width - drawingPoint.X, bmpCanvas.Height - drawingPoint.Y);
                            }

                            if (action.Direction == MessageAction.DirectionE)
                            {
                                //action 6
                                drawingPoint.X = (int)(bmpCanvas.Width * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                g.DrawImage(bmpElements, drawingPoint.X, drawingPoint.Y
                                                        , bmpCanvas.Width - drawingPoint.X, bmpCanvas.Height - drawingPoint.Y);

                            }

                            if (action.Direction == MessageAction.DirectionW)
                            {
                                //action 4
                                drawingPoint.X = (int)(-bmpCanvas.Width * (1 - currFrameActionTimeSpan / FrameActionDuration));
                                g.DrawImage(bmpElements, drawingPoint.X, drawingPoint.Y
                                                        , bmpCanvas.Width - drawingPoint.X, bmpCanvas.Height - drawingPoint.Y);
                            }
                            break;

                        case MessageAction.ActionLeaveFadeOut: //fadeout
                            break;
                    }

                    if (action.elementID == 2)
                        g.DrawImageUnscaled(m_objCurFrame.TextLayer.getCanvas(), new Point(0, 0));
                }
            }
            catch (Exception e)
            {
                // Drawing errors are printed and swallowed. The canvas keeps whatever was drawn
                // before the failure, and getNextFrame still returns it.
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
            }
        }


        public int TotalFramesPlayed()
        {
            // Sum of all three stage counters, truncated. It includes ticks added by TimeEscaped,
            // so 25 enter ticks plus 10.5 hold ticks give 35.
            return (int)(currFrameHoldAction + currFrameInAction + currFrameLeaveAction);
        }

        /// <summary>
        /// Advances the counter of the current stage by a tick count p instead of drawing.
        /// </summary>
        public void TimeEscaped(double p)
        {
            // p counts ticks, not time: to skip 100 time units at interval 40, pass 2.5. No stage
            // end is checked here; the next getNextFrame call compares the counter with the
            // duration and moves on.
            if (m_intFrameActionStage == 0)
                currFrameInAction += p;
            else if (m_intFrameActionStage == 1)
                currFrameHoldAction += p;
            else
                currFrameLeaveAction += p;
        }
    }
}
