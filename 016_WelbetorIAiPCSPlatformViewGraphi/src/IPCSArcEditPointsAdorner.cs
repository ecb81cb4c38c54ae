/*
 * Lets the user edit an IPCSArc's two end points in the designer and writes the result back to the
 * arc. It overrides hooks of ArcShapeEditPointsAdornerBase. ExtractPointCollection reads the arc's
 * start and end into elementPointCollection, along with its radii, its rotation and a computed
 * center. GenerateTentativeElement keeps a preview Path whose single ArcSegment mirrors the arc.
 * UpdateElementPoints sends the edited points back as one ArcShapeBasedInfo property update inside
 * a designer transaction.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// IPCSArc CLASS
    /// </summary>
    internal class IPCSArcEditPointsAdorner : ArcShapeEditPointsAdornerBase
    {
        public IPCSArcEditPointsAdorner(UIElement element): base(element)
        {
            // The adorned element must be an IPCSArc; any other type makes this cast null, and the
            // next line throws a NullReferenceException.
            IPCSArc ipcsArc = elementAdorned as IPCSArc;
            // Seeds the base class's tentativeArcSegment with the arc's current shape.
            // UpdateElementPoints later reads IsLargeArc back from this segment.
            tentativeArcSegment.Size = ipcsArc.Size;
            tentativeArcSegment.RotationAngle = ipcsArc.RotationAngle;
            tentativeArcSegment.IsLargeArc = ipcsArc.IsLargeArc;
            tentativeArcSegment.SweepDirection = ipcsArc.SweepDirection;
        }

        protected override void ExtractPointCollection()
        {
            IPCSArc ipcsArc = elementAdorned as IPCSArc;

            // Index 0 is the start point and index 1 the end point. UpdateElementPoints reads them
            // back by these same indices.
            elementPointCollection.Add(ipcsArc.StartPoint);
            elementPointCollection.Add(ipcsArc.EndPoint);

            radiusX = ipcsArc.Size.Width;
            radiusY = ipcsArc.Size.Height;

            rotationAngle = ipcsArc.RotationAngle;

            // The center depends on both end points, the radii, the rotation and both arc flags,
            // so it is computed only after all of them are known.
            arcCenterPoint = ArcShapeEditPointsAdornerBase.GetArcCenterPoint(ipcsArc.StartPoint, ipcsArc.EndPoint, rotationAngle, ipcsArc.IsLargeArc, ipcsArc.SweepDirection, ipcsArc.Size);
        }

        protected override void GenerateTentativeElement()
        {
            IPCSArc ipcsArc = elementAdorned as IPCSArc;

            PathFigure pathFigure;
            PathGeometry pathGeometry;

            Path path = tentativeElement as Path;
            // On the first call the Path is built with one figure holding one ArcSegment. Later
            // calls reuse it and only refresh its values.
            if (path == null)
            {
                path = new Path();
                pathGeometry = new PathGeometry();

                pathFigure = new PathFigure();
                pathFigure.Segments = new PathSegmentCollection();
                pathFigure.Segments.Add(new ArcSegment());
                pathGeometry.Figures = new PathFigureCollection();
                pathGeometry.Figures.Add(pathFigure);
                path.Data = pathGeometry;
                path.StrokeThickness = Constants.BasicShapeTentativeElementStrokeThickness;
            }
            else
            {
                // Assumes the structure built in the first branch: the Data is a PathGeometry
                // whose first figure has an ArcSegment at index 0.
                pathGeometry = path.Data as PathGeometry;
                pathFigure = pathGeometry.Figures[0];
            }

            // Every call copies the arc's current parameters, so the preview always matches the
            // adorned arc.
            pathFigure.StartPoint = ipcsArc.StartPoint;

            ArcSegment arcSegment = pathFigure.Segments[0] as ArcSegment;
            arcSegment.Point = ipcsArc.EndPoint;
            arcSegment.Size = ipcsArc.Size;
            arcSegment.RotationAngle = ipcsArc.RotationAngle;
            arcSegment.IsLargeArc = ipcsArc.IsLargeArc;
            arcSegment.SweepDirection = ipcsArc.SweepDirection;
            arcSegment.IsStroked = true;

            tentativeElement = path;
        }

        protected override void UpdateElementPoints()
        {
            IPCSArc ipcsArc = elementAdorned as IPCSArc;

            ITransaction transaction = CreateDesignerTransaction("@IPCSArcEditPoints transaction");

            try
            {
                // The flag is raised only around the property update below and lowered before the
                // commit.
                ipcsArc.DoNotDoCoerceArcRoot = true;

                ArcShapeBasedInfo arcShapeBasedInfo = new ArcShapeBasedInfo();
                arcShapeBasedInfo.StartPoint = elementPointCollection[0];
                arcShapeBasedInfo.EndPoint = elementPointCollection[1];
                // IsLargeArc comes from the tentative segment, while Size and SweepDirection come
                // from the arc itself. RotationAngle is not part of the info object.
                arcShapeBasedInfo.IsLargeArc = tentativeArcSegment.IsLargeArc;
                arcShapeBasedInfo.Size = ipcsArc.Size;
                arcShapeBasedInfo.SweepDirection = ipcsArc.SweepDirection;

                // The new start, end and flags reach the arc through one property write, made
                // inside the open transaction.
                UpdateElementAdornedProperty(IPCSArc.ArcShapeBasedInfoProperty.Name, arcShapeBasedInfo);

                ipcsArc.DoNotDoCoerceArcRoot = false;

                transaction.Commit();
            }
            catch
            {
                // On any failure the transaction is cancelled and the exception is rethrown to the
                // caller.
                transaction.Cancel();
                throw;
            }
            finally
            {
                transaction = null;
            }
        }


        #region Method Override
        /// <param name="finalSize">the final area within the parent that this object should use to arrange itself and its children</param>
        /// <returns>Returns the size used to arrange the content</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            ((Path)tentativeElement).Stroke = ColorHelper.GetComponentEditingColor(parentPanel.Background);
            // The arranged size is the preview geometry's bounds plus Constants.MinSize on each
            // axis. For example, bounds of 100×40 arrange at 100+MinSize by 40+MinSize.
            Rect bounds = ((Path)visualCollection[Constants.BasicShapeTentativeElementIndex]).Data.Bounds;

            finalSize.Width = bounds.Width + Constants.MinSize;
            finalSize.Height = bounds.Height + Constants.MinSize;

            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        ///外部から参照可能なIPCSArcの座標フュンクション
        /// </summary>
        /// <param name="element">extract info from this element</param>
        /// <returns>geometry info</returns>
        protected override PathGeometry GetArcShapeGeometry(UIElement element)
        {
            IPCSArc ipcsArc = element as IPCSArc;
            PathGeometry pathGeometry = null;
            // For a non-IPCSArc element this returns null.
            if (ipcsArc != null)
            {
                pathGeometry = this.GetArcShapeGeometry(ipcsArc.StartPoint, ipcsArc.EndPoint, ipcsArc.RotationAngle, ipcsArc.IsLargeArc, ipcsArc.SweepDirection, ipcsArc.Size);
            }
            return pathGeometry;
        }

        /// <summary>
        /// IPCSArc座標获取フュンクション
        /// </summary>
        protected override PathGeometry GetArcShapeGeometry(Point startPoint, Point endPoint, double rotationAngle, bool isLargeArc, SweepDirection sweepDirection, Size size)
        {
            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(new PathFigure());
            pathGeometry.Figures[0].StartPoint = startPoint;
            // Builds one figure with a single stroked arc segment from startPoint to endPoint.
            pathGeometry.Figures[0].Segments.Add(new ArcSegment(endPoint, size, rotationAngle, isLargeArc, sweepDirection, true));
            return pathGeometry;
        }
        #endregion
    }
}
