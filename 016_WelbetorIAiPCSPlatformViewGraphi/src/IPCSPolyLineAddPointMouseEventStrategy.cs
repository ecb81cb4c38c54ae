using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using System.ComponentModel;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{

    /// <summary>
    /// Clicking mouse to add point
    /// </summary>
    class IPCSPolyLineAddPointMouseEventStrategy : ControlSingleMouseEventStrategyBase
    {
        protected IPCSPolyLine elementAdorned; // selected IPCSPolyLine

        private bool AddPointGoingOnFlag; // true: AddPoint function is going on

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="designer"></param>
        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            ISelectionService selectionService = designerSurface.ServiceManager.LookUpService<ISelectionService>();
            // Point editing starts only when exactly one component is selected; elementAdorned
            // stays null otherwise and later handlers skip their work.
            if (selectionService.GetSelectedComponent().Count == 1)
            {
                elementAdorned = selectionService.GetSelectedComponent()[0] as IPCSPolyLine; // selected IPCSPolyLine
                designerSurface.ContextMenu = new EditPointContextMenu(elementAdorned).ContextMenu; // create context menu

                // point editting adorner initialization
                InitializeEditPointAdorner(elementAdorned, typeof(IPCSPolyLineEditPointsAdorner), true);
                // edit mode shift to the "move a point" mode
                elementAdorned.EditMode = BasicShapeEditMode.Move;
                
                // this is added to judge the right click of the mouse event after adding a point
                selectionService.SelectionChanging += selectionService_SelectionChanging;
            }
        }

        /// <summary>
        /// clean up all the instances inhere
        /// </summary>
        public override void CleanUp()
        {
            // The context menu and the selection subscription are undone here to match Initialize;
            // without the unsubscribe the handler would keep firing after this strategy is gone.
            ClearUpEditPointAdroner(elementAdorned);
            ISelectionService selectionService = designerSurface.ServiceManager.LookUpService<ISelectionService>();
            selectionService.SelectionChanging -= selectionService_SelectionChanging;
            designerSurface.ContextMenu = null;

            base.CleanUp();
        }

        /// <summary>
        /// virtual method
        /// </summary>
        protected override void InitializeTentativeElement()
        {
        }

        /// <summary>
        /// virtual method
        /// </summary>
        protected override PointCollection GetUpdatedPointsBasedOnKeyState(Point startPoint, Point endPoint, KeyState keyState)
        {
            return null;
        }

        /// <summary>
        /// virtual method
        /// </summary>
        protected override void UpdateTentativeElement(Point startPoint, Point endPoint)
        {
        }

        /// <summary>
        /// virtual method
        /// </summary>
        protected override void GenerateNewElement()
        {
        }

        /// <summary>
        /// virtual method
        /// </summary>
        protected override void GenerateNewDefaultElement()
        {
        }

        /// <summary>
        /// SelectionService SelectionChanging event handler
        /// </summary>
        private void selectionService_SelectionChanging(object sender, DesignerEventArgs args)
        {
            // While a point is being added this strategy reselects the polyline itself, so only a
            // selection change from elsewhere releases the strategy here.
            if (AddPointGoingOnFlag == false)
            {
                // this is added to judge the right click of the mouse event after adding a point
                designerSurface.EventHandler = null;
            }
        }

        /// <summary>
        /// Left mouse button down event handler
        /// </summary>
        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            // A double click ends point adding and releases this strategy.
            if (args.ClickCount >= 2)
            {
                // This method enables double click the mouse to end the add point operator and release the MouseEventStrategy.
                // Since the element editing mode is left the MouseEventStrategy when Drag, we need to arrange the logic for double click.
                designerSurface.EventHandler = null;
                return;
            }
            args.Handled = true;
        }

        /// <summary>
        /// Mouse move event handler
        /// </summary>
        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            args.SourceEvent.Handled = true;
        }

        /// <summary>
        /// Left mouse button up event handler
        /// </summary>
        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            // add point at the mouse position
            args.Handled = true;
            if (elementAdorned != null && elementAdorned.EditMode == BasicShapeEditMode.Add)
            {
                //add a relative point 
                Point adornedPoint = args.GetPosition(elementAdorned);
                // get the position with snapping on it.
                Point newPoint = GetSnappedPoint(elementAdorned, adornedPoint);

                // get adorned elements points
                PointCollection pointCollection = elementAdorned.Points.CloneCurrentValue();

                MatrixTransform matrixTransform = elementAdorned.RenderTransform as MatrixTransform;
                // With a non-identity render transform the snap offset is found on the board and
                // then mapped back into local coordinates, so the added point follows the board
                // grid and not the shape's own axes.
                if (matrixTransform != null && matrixTransform.Matrix != Matrix.Identity)
                {
                    //get the mouse position with snapping on it.
                    Point mousePositionOnBoard = args.GetPosition(parentPanel);
                    Point snappedPoint = snappingService.GetSnappingPoint(mousePositionOnBoard);
                    //Get The vector between previous point and snapped point
                    //It is under absolute position
                    Point inverseVector = new Point();
                    // Snap offset in board coordinates; for example mouse (103,47) snapped to
                    // (100,50) gives (-3,3).
                    inverseVector.X = snappedPoint.X - mousePositionOnBoard.X;
                    inverseVector.Y = snappedPoint.Y - mousePositionOnBoard.Y;
                        
                    //transform the vector to the local position
                    Matrix inverseMatrix = matrixTransform.Matrix;
                    inverseMatrix.Invert();
                    Vector localVector = inverseMatrix.Transform(new Vector(inverseVector.X, inverseVector.Y));
                    inverseVector = new Point(localVector.X, localVector.Y);
                    //update the new added point
                    newPoint.X = adornedPoint.X + inverseVector.X;
                    newPoint.Y = adornedPoint.Y + inverseVector.Y;
                }
                // add position gives the segment index
                int segmentIndex = FindHitSegmentIndex(adornedPoint, pointCollection);
                // FindHitSegmentIndex returns 0 both for a miss and when no segment exists, so a
                // miss adds the point at whichever end is farther from the click.
                if (segmentIndex <= 0)  // mouse points position is not inside the elementAdorned
                {
                    // This reads pointCollection[0] and the last point, so the polyline must
                    // already hold at least one point.
                    double dif1 = PathGeometryHelper.GetLengthBetweenTwoPoint(adornedPoint, pointCollection[0]);
                    double dif2 = PathGeometryHelper.GetLengthBetweenTwoPoint(adornedPoint, pointCollection[pointCollection.Count - 1]);
                    // If the click is farther from the first point than from the last, the new
                    // point is appended after the last point; otherwise it goes before the first.
                    if (dif1 > dif2)
                    {
                        pointCollection.Add(newPoint);
                    }
                    else
                    {
                        pointCollection.Insert(0, newPoint);
                    }
                }
                else
                {
                    // The returned index is the end point of the hit segment, so inserting there
                    // places the new point between that segment's two ends.
                    pointCollection.Insert(segmentIndex, newPoint);
                }

                int count = pointCollection.Count;
                if (count > 0)
                {
                    // The points change is made inside one transaction so that the addition can be
                    // undone; on failure the transaction is cancelled and the exception is
                    // rethrown.
                    ITransaction tran = designerSurface.TransactionManager.CreateTransaction("@IPCSFillAreaAddPoints transaction");
                    {
                        try
                        {
                            UpdateElementAdornedProperty(IPCSPolyLine.PointsProperty.Name, pointCollection);
                            tran.Commit();
                        }
                        catch
                        {
                            tran.Cancel();
                            throw;
                        }
                    }
                }

                // The flag stays set only around this reselection, so
                // selectionService_SelectionChanging does not clear the event handler during this
                // call.
                AddPointGoingOnFlag = true; // true: AddPoint function is going on
                designerSurface.ServiceManager.LookUpService<ISelectionService>().SetSelectedComponent(elementAdorned, SelectionModes.SELECT);
                AddPointGoingOnFlag = false; // false: AddPoint function is not going on
            }
        }

        /// <summary>
        /// Right mouse button down event handler
        /// </summary>
        public override void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonDown(sender, args);
            args.Handled = true;
        }

        /// <summary>
        /// Opens the context menu for modification
        /// </summary>
        public override void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonUp(sender, args);
            // ContextMenu is set in Initialize only when exactly one component was selected, so
            // this line relies on that having happened.
            designerSurface.ContextMenu.IsOpen = true;
            args.Handled = true;
        }

        /// <summary>
        /// Disables drop action
        /// </summary>
        public override void Drop(object sender, DragEventArgsWrapper args)
        {
            args.Handled = true;
        }

        /// <summary>
        /// Retrieves the segment index in which the point falls.
        /// </summary>
        /// <param name="point">Point to use in corresponding point collection.</param>
        /// <param name="points">Point collection containing <see cref="Point"/>.</param>
        /// <returns>Index of first segment ("start + segment" is first point of segment) or 0 if no segment hit.</returns>
        private static int FindHitSegmentIndex(Point point, PointCollection points)
        {
            int segmentIndex = 0;

            // When more than one segment counts as hit, the last one in the loop wins.
            for (int index = 0; index < points.Count - 1; index++)
            {
                PathGeometryHelper.PointOnLine distance = PathGeometryHelper.IsPointOnLineByDistance(points[index], points[index + 1], point);
                if (distance == PathGeometryHelper.PointOnLine.OnLine)
                {
                    segmentIndex = index + 1;
                }
            }

            return segmentIndex;
        }

        /// <summary>
        /// Updates element adorned property.
        /// </summary>
        /// <param name="propertyName">Name of property to set.</param>
        /// <param name="value">Value to set.</param>
        private void UpdateElementAdornedProperty(string propertyName, object value)
        {
            // firstly, try to find element type for adorned element
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(elementAdorned).Find(
                propertyName,
                false);

            // now use property descriptor to actually set value
            propertyDescriptor.SetValue(elementAdorned, value);
        }

        /// <summary>
        /// Disables DragOver.
        /// </summary>
        public override void DragOver(object sender, DragEventArgsWrapper args)
        {
            // Disable drop containment.
            args.Effects = DragDropEffects.None;
        }

    }
}
