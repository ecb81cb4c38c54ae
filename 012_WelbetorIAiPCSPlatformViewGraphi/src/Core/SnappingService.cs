using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Exception;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// This strategy makes the designer component snapping to the grids.
    /// </summary>
	internal class SnappingService : ISnappingService, IDesignerExtensionService, IDesignerSerializeInformer
    {
        //The interval distance of snapping horizontally.
        private double intervalX = 10;

        //The interval distance of snapping vertically.
        private double intervalY = 10;

        //the instance of IDesignerSurface.
        private IDesignerSurface designer;

        //the instance of IZoomCanvasService.
        private IZoomCanvasSevice zoomService;

        //the event handler for listening to component added event.
        private ComponentEventHandlerEx handler;

        //whether want to show as lines with versical and horizontal lines or dots with intersaction points.
        private bool isLine;

        //whether is active.
        private bool isActive;

        //whether the grid visibility is Visibility.Visible.
        private System.Windows.Visibility gridLineVisibility;

        //the line's thickness of the grid's line.
        private double gridThickness;

        //the interval distance.
        private double gridSize;

        //the color of grid line.
        private System.Windows.Media.Brush gridColor;

        //the GridLine instance.
        private GridLine gridLine;

        /// <summary>
        /// Initializes a new instance of the <see cref="SnappingService"/> class.
        /// </summary>
        public SnappingService()
        {
            //default value initialization.
            isLine = true;
            // Snapping starts enabled, so drag and keyboard moves snap until IsActive is set to
            // false.
            isActive = true;
            gridThickness = 1.0;
            // The three values start equal, and setting GridSize resets both snapping intervals to
            // it. Setting HorizonInterval or VerticalInterval alone changes only snapping, because
            // the drawn grid spacing comes from gridSize.
            intervalX = intervalY = gridSize = Settings.Default.DefaultGridSize;
            gridColor = System.Windows.Media.Brushes.White;
            gridLineVisibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Gets or sets the instance of IDesignerSurface.
        /// </summary>
        /// <value>The designer.</value>
        /// <remarks>The designer can only be set once.</remarks>
        public IDesignerSurface Designer
        {
            get
            {
                return designer;
            }
            set
            {
                // Setting the designer twice throws InvalidOperationException, so the grid line
                // and the component-added handler are attached exactly once.
                OnDesignerAdded(value);
            }
        }

        /// <summary>
        /// Gets the type of the current service.
        /// </summary>
        /// <value>The type of the service.</value>
        public System.Type ServiceType
        {
            get
            {
                return typeof(ISnappingService);
            }
        }

        /// <summary>
        /// Called when the designer begines getting xaml string.
        /// </summary>
        public void BegineGettingXamlString()
        {
            // The grid line is taken off the root canvas before serialization so it is not written
            // into the saved XAML. EndGettingXamlString puts it back.
            ClearGridLine();
        }

        /// <summary>
        /// Called when the designer ends getting xaml string.
        /// </summary>
        public void EndGettingXamlString()
        {
            // This redraws the grid and re-adds it to the root canvas after serialization has
            // finished.
            DrawGridLine();
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show as lines with versical and horizontal lines or dots with 
        /// intersaction points.
        /// </summary>
        /// <value><c>true</c> if grid is line; otherwise, <c>false</c>.</value>
        public bool GridIsLine
        {
            get
            {
                return isLine;
            }
            set
            {
                isLine = value;
                // Every setter that affects how the grid looks redraws it at once. DrawGridLine
                // reads designer.RootCanvas, so setting one of these before Designer is assigned
                // throws a null reference exception.
                DrawGridLine();
            }
        }

        /// <summary>
        /// Gets the line's thickness of the grid's line.
        /// </summary>
        /// <value>The grid thickness.</value>
        public double GridThickness
        {
            get
            {
                return gridThickness;
            }
        }

        /// <summary>
        /// Gets or sets the color of grid line.
        /// </summary>
        /// <value>The color of the grid.</value>
        public System.Windows.Media.Brush GridColor
        {
            get
            {
                return gridColor;
            }
            set
            {
                gridColor = value;
                DrawGridLine();
            }
        }

        /// <summary>
        /// Gets or sets the interval distance.
        /// </summary>
        /// <value>The size of the grid.</value>
        public double GridSize
        {
            get
            {
                return gridSize;
            }
            set
            {
                gridSize = value;
                // Both snapping axes follow the grid size, so any earlier custom horizontal or
                // vertical interval is lost.
                intervalX = intervalY = gridSize;
                DrawGridLine();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsActive.
        /// </summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                // Snapping is only switched on or off here. The grid is not redrawn, so it stays
                // visible while snapping is off.
                isActive = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the grid is visible or not.
        /// </summary>
        /// <value>The grid visibility.</value>
        public System.Windows.Visibility GridLineVisibility
        {
            get
            {
                return gridLineVisibility;
            }
            set
            {
                gridLineVisibility = value;
                DrawGridLine();
            }
        }

        /// <summary>
        /// Gets the minimum size of the grid.
        /// </summary>
        /// <value>The minimum size of the grid.</value>
        public double MinimumGridSize
        {
            get
            {
                return Settings.Default.MinimumGridSize;
            }
        }

        /// <summary>
        /// Gets the maximum size of the grid.
        /// </summary>
        /// <value>The maximum size of the grid.</value>
        public double MaximumGridSize
        {
            get
            {
                return Settings.Default.MaximumGridSize;
            }
        }

        /// <summary>
        /// Gets or sets the interval distance of snapping horizontally.
        /// </summary>
        /// <value>The snapping interval of horizontal.</value>
        public double HorizonInterval
        {
            get
            {
                return intervalX;
            }
            set
            {
                intervalX = value;
                // Only the horizontal snapping step changes. The redraw still uses gridSize, so
                // the drawn grid can differ from where elements snap.
                DrawGridLine();
            }
        }

        /// <summary>
        /// Gets or sets the interval distance of snapping vertically.
        /// </summary>
        /// <value>The snapping interval of vertical.</value>
        public double VerticalInterval
        {
            get
            {
                return intervalY;
            }
            set
            {
                intervalY = value;
                DrawGridLine();
            }
        }

        /// <summary>
        /// Gets the snapping point.
        /// </summary>
        /// <param name="current">The original point</param>
        /// <returns>The snapped point.</returns>
        public System.Windows.Point GetSnappingPoint(System.Windows.Point current)
        {
            // A single point with no mode snaps to the nearest grid intersection.
            return GetSnappingPoint(current, SnappingMode.Free);
        }

        /// <summary>
        /// Gets the snapping point.
        /// </summary>
        /// <param name="current">Point that want to snap.</param>
        /// <param name="mode">The mode of calculation</param>
        /// <returns>The snapped point.</returns>
        public System.Windows.Point GetSnappingPoint(System.Windows.Point current, SnappingMode mode)
        {
            // When snapping is inactive the point is returned unchanged, whatever the mode.
            if (isActive)
            {
                Point result = new Point();
                if (mode == SnappingMode.KeyboardLeft ||
                    mode == SnappingMode.KeyboardRight ||
                    mode == SnappingMode.KeyboardUp ||
                    mode == SnappingMode.KeyboardDown)
                {
                    // Arrow-key moves step to the next grid line in the pressed direction. The
                    // axis not being moved is snapped to its nearest line.
                    result = CalculatePositionForKeyboadEvents(current, mode);
                }
                else
                {
                    // Mouse and free moves round each axis to the nearest grid line on its own.
                    result.X = CalculatePosition(current.X, intervalX);
                    result.Y = CalculatePosition(current.Y, intervalY);
                }
                return result;
            }
            else
            {
                return current;
            }
        }

        /// <summary>
        /// Calculates the component position when keyboard events.
        /// </summary>
        /// <param name="current">The current position.</param>
        /// <param name="mode">The mode.</param>
        /// <returns>The result.</returns>
        private Point CalculatePositionForKeyboadEvents(Point current, SnappingMode mode)
        {
            // Remainders are rounded to two decimals so that floating-point noise does not stop a
            // point that is already on a line from being treated as on the line.
            int round = 2;
            Point result = current;
            // C# % keeps the sign of the dividend, so a negative coordinate gives a negative
            // remainder. Example: -13 % 10 = -3.
            double totalX = current.X % intervalX;
            double totalY = current.Y % intervalY;
            // A value of zero means the remainder is a whole interval apart, which happens when
            // rounding leaves the point just short of a grid line. Example: |9.999| - 10 rounds to
            // 0.
            double restX = Math.Round(Math.Abs(totalX) - intervalX, round);
            double restY = Math.Round(Math.Abs(totalY) - intervalY, round);

            switch (mode)
            {
                case SnappingMode.KeyboardLeft:

                    //the current operation is over the boundary
                    if (Math.Round(totalX, round) == 0 || restX == 0)
                    {
                        totalX = intervalX;
                    }

                    result.X -= totalX;
                    result.Y = CalculatePosition(result.Y, intervalY);
                    break;
                case SnappingMode.KeyboardRight:

                    //the current operation is over the boundary
                    if (Math.Round(totalX, round) == 0 || restX == 0)
                    {
                        // On a grid line, a right step moves a full interval. Off the line it
                        // moves to the next line. Example with interval 10: X=20 gives 30, and
                        // X=23 gives 30.
                        totalX = 0;
                    }

                    result.X = result.X - totalX + intervalX;
                    result.Y = CalculatePosition(result.Y, intervalY);
                    break;
                case SnappingMode.KeyboardUp:

                    //the current operation is over the boundary
                    if (Math.Round(totalY, round) == 0 || restY == 0)
                    {
                        // The up move mirrors the left move on the Y axis: a full interval when on
                        // a line, otherwise back to the previous line.
                        totalY = intervalY;
                    }

                    result.Y -= totalY;
                    result.X = CalculatePosition(result.X, intervalX);
                    break;
                case SnappingMode.KeyboardDown:

                    //the current operation is over the boundary
                    if (Math.Round(totalY, round) == 0 || restY == 0)
                    {
                        // The down move mirrors the right move on the Y axis.
                        totalY = 0;
                    }

                    result.Y = result.Y - totalY + intervalY;
                    result.X = CalculatePosition(result.X, intervalX);
                    break;
                default:
                    // Only the four keyboard modes reach this method, so any other mode is an
                    // error.
                    throw new System.Exception("Not Supported");
            }
            return result;
        }

        /// <summary>
        /// Calculates the position on an axis.
        /// </summary>
        /// <param name="current">The current position on the axis.</param>
        /// <param name="interval">The interval distance.</param>
        /// <returns>The calculated position.</returns>
        private double CalculatePosition(double current, double interval)
        {
            double result = current;
            // An interval of zero gives a NaN remainder, and then the result is NaN.
            double remainder = current % interval;
            result -= remainder;
            // An exact half interval rounds down. Example with interval 10: 15 gives 10 and 16
            // gives 20. For negative input the remainder is not positive, so the value is
            // truncated toward zero: -16 gives -10.
            if (remainder > interval / 2)
            {
                result += interval;
            }

            return result;
        }

        /// <summary>
        /// Gets the snapping point.
        /// </summary>
        /// <param name="current">Rectangle that want to snap.</param>
        /// <returns>The snapped point.</returns>
        public System.Windows.Point GetSnappingPoint(System.Windows.Rect current)
        {
            // A rectangle is not snapped; its location is returned as it is.
            return current.Location;
        }

        #region Private functions and fields

        /// <summary>
        /// Called when the designer is added.
        /// </summary>
        private void OnDesignerAdded(IDesignerSurface designer)
        {
            if (this.designer != null)
            {
                throw new System.InvalidOperationException("Designer has already existed.");
            }

            this.designer = designer;
            // The grid element is created once and then removed and re-added on each redraw, so it
            // never appears twice on the canvas.
            gridLine = new GridLine();
            handler = new ComponentEventHandlerEx(designer_ComponentAddedEx);
            this.designer.ComponentAddedEx += handler;
            // The z-index is set once here. It stays with the element across every remove and add.
            Panel.SetZIndex(gridLine, ZIndexDefinitions.DefaultZIndex);
        }

        /// <summary>
        /// Called when zoom value changed.
        /// </summary>
        private void zoomService_ZoomChanged(object sender, EventArgs args)
        {
            // The grid line thickness follows the current zoom value.
            gridThickness = zoomService.Current;
            DrawGridLine();
        }

        /// <summary>
        /// Called when the canvas is added.
        /// </summary>
        private void designer_ComponentAddedEx(object sender, ComponentEventArgsEx args)
        {
            UIElement root = GetRoot(args.Components);
            // Nothing is wired up until a batch of added components contains the root canvas.
            if (root == null) return;
            Panel panel = (Panel)root;
            panel.SizeChanged += new SizeChangedEventHandler(panel_SizeChanged);
            // The zoom service is looked up only when the root appears, because the drawing code
            // needs it. If the service is not registered, the next line throws.
            zoomService = designer.ServiceManager.LookUpService<IZoomCanvasSevice>();
            zoomService.ZoomChanged += new ZoomChangedEventHandler(zoomService_ZoomChanged);
            DrawGridLine();
            // The handler removes itself after the first root is found, so the size and zoom
            // subscriptions are made only once.
            designer.ComponentAddedEx -= handler;
        }

        /// <summary>
        /// Gets the root component of a non-root component.
        /// </summary>
        /// <param name="list">The list of components.</param>
        /// <returns>The root component.</returns>
        private UIElement GetRoot(IList<UIElement> list)
        {
            // Only the first root component in the list is returned. The result is null when the
            // list holds no root.
            var it = list.GetEnumerator();
            while (it.MoveNext())
            {
                if (DesignerHelper.IsRoot(it.Current))
                {
                    return it.Current;
                }
            }
            return null;
        }

        /// <summary>
        /// Called when the panel's size is changed.
        /// </summary>
        private void panel_SizeChanged(object sender, SizeChangedEventArgs args)
        {
            DrawGridLine();
        }

        /// <summary>
        /// Draws the grid line.
        /// </summary>
        private void DrawGridLine()
        {
            ClearGridLine();
            // The grid covers the root canvas's explicit Width and Height. These are NaN when no
            // size has been set.
            System.Windows.Size size = new System.Windows.Size(designer.RootCanvas.Width, designer.RootCanvas.Height);
            gridLine.ParentSize = size;
            gridLine.GridSize = gridSize;
            gridLine.GridColor = gridColor;
            gridLine.GridThickness = gridThickness;
            gridLine.IsLine = isLine;
            gridLine.Visibility = gridLineVisibility;
            // Removing the grid first in ClearGridLine keeps it from being added to the canvas
            // more than once.
            designer.RootCanvas.Children.Add(gridLine);
        }

        /// <summary>
        /// Clears the grid line.
        /// </summary>
        private void ClearGridLine()
        {
            designer.RootCanvas.Children.Remove(gridLine);
        }

        #endregion
    }
}
