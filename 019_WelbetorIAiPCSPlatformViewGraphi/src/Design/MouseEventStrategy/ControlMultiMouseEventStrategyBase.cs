using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy
{
    /// <summary>
    /// Tool that draws a control click by click (polyline, fill area, pen tool): the first click
    /// sets the start point, each further click fixes the current segment and starts the next one,
    /// a double click ends the drawing. A double click at the start makes a control of default size
    /// there.
    /// </summary>
    public abstract class ControlMultiMouseEventStrategyBase : ControlMouseEventStrategyBase
    {
        private Point segmentStartPoint;

        private Point firstPoint;

        private int fixedSegmentCount;

        /// <summary>Adds a new segment to the preview, starting where the last one ends.</summary>
        protected abstract void AddNewSegmentToTentativeElement();

        /// <summary>
        /// Called after each click fixes a segment. Returns true when it has itself ended the
        /// drawing (for example a path closed on its start point).
        /// </summary>
        protected virtual bool SpecialCaseGenerateNewElement()
        {
            return false;
        }

        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonDown(sender, args);
            args.Handled = true;

            Point clickedPoint = GetSnappedPoint(args.GetPosition(parentPanel));

            if (!IsInTheMiddleOfCreation())
            {
                if (args.ClickCount >= 2)
                {
                    return;
                }

                firstPoint = clickedPoint;
                segmentStartPoint = clickedPoint;
                fixedSegmentCount = 0;
                BeginNewElementCreation();
                AddNewSegmentToTentativeElement();
                UpdateTentativeElement(clickedPoint, clickedPoint);
                return;
            }

            if (args.ClickCount >= 2)
            {
                EndNewElementCreation();
                return;
            }

            // The click fixes the segment that follows the mouse and starts the next one.
            PointCollection points = GetUpdatedPointsBasedOnKeyState(segmentStartPoint, clickedPoint, keyState);
            UpdateTentativeElement(points[0], points[1]);
            segmentStartPoint = points[1];
            fixedSegmentCount++;

            if (SpecialCaseGenerateNewElement())
            {
                CancelNewElementCreation();
                return;
            }

            AddNewSegmentToTentativeElement();
        }

        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            base.MouseMove(sender, args);
            if (!IsInTheMiddleOfCreation())
            {
                return;
            }

            args.SourceEvent.Handled = true;
            Point endPoint = GetSnappedPoint(args.GetPosition(parentPanel));
            PointCollection points = GetUpdatedPointsBasedOnKeyState(segmentStartPoint, endPoint, keyState);
            UpdateTentativeElement(points[0], points[1]);
        }

        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonUp(sender, args);
            args.Handled = true;
        }

        /// <summary>
        /// Ends the drawing on a double click: the new control is built from the fixed segments,
        /// or a default one when no segment was fixed.
        /// </summary>
        private void EndNewElementCreation()
        {
            try
            {
                if (fixedSegmentCount == 0)
                {
                    Canvas.SetLeft(tentativeElement, firstPoint.X);
                    Canvas.SetTop(tentativeElement, firstPoint.Y);
                    GenerateNewDefaultElement();
                }
                else
                {
                    GenerateNewElement();
                }
            }
            finally
            {
                CancelNewElementCreation();
            }
        }
    }
}
