using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy
{
    /// <summary>
    /// Tool that draws a control with one drag (rubber band): press at the start point, drag,
    /// release at the end point. A release where the press was makes a control of default size
    /// there.
    /// </summary>
    public abstract class ControlSingleMouseEventStrategyBase : ControlMouseEventStrategyBase
    {
        /// <summary>
        /// When set before the release, a drag whose box is flat (no width or no height) makes no
        /// control. It is cleared again after each release.
        /// </summary>
        protected bool isNoZeroSizeDenied;

        private Point startPoint;

        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonDown(sender, args);
            args.Handled = true;

            if (args.ClickCount >= 2 || IsInTheMiddleOfCreation())
            {
                return;
            }

            startPoint = GetSnappedPoint(args.GetPosition(parentPanel));
            BeginNewElementCreation();
            UpdateTentativeElement(startPoint, startPoint);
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
            PointCollection points = GetUpdatedPointsBasedOnKeyState(startPoint, endPoint, keyState);
            UpdateTentativeElement(points[0], points[1]);
        }

        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonUp(sender, args);
            args.Handled = true;

            if (!IsInTheMiddleOfCreation())
            {
                isNoZeroSizeDenied = false;
                return;
            }

            try
            {
                Point endPoint = GetSnappedPoint(args.GetPosition(parentPanel));
                PointCollection points = GetUpdatedPointsBasedOnKeyState(startPoint, endPoint, keyState);

                if (points[0] == points[1])
                {
                    // A click without a drag: the default control goes where the press was.
                    Canvas.SetLeft(tentativeElement, startPoint.X);
                    Canvas.SetTop(tentativeElement, startPoint.Y);
                    GenerateNewDefaultElement();
                }
                else if (!(isNoZeroSizeDenied && (points[0].X == points[1].X || points[0].Y == points[1].Y)))
                {
                    UpdateTentativeElement(points[0], points[1]);
                    GenerateNewElement();
                }
            }
            finally
            {
                isNoZeroSizeDenied = false;
                CancelNewElementCreation();
            }
        }
    }
}
