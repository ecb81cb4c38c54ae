using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using DesignerCommand = Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ICommand;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy
{
    /// <summary>
    /// Base of the designer tools that draw a new control with the mouse or edit the points of the
    /// selected one. It keeps the surface, its root canvas and snapping service, the rubber-band
    /// preview (tentative element), the Esc binding and the edit-point adorner, and adds the new
    /// control to the designer in one undoable transaction.
    /// </summary>
    public abstract class ControlMouseEventStrategyBase : Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.MouseEventStrategy
    {
        /// <summary>
        /// tan(22.5°): below this ratio of the two sides a Shift-limited point snaps to the
        /// horizontal or vertical, above it to the diagonal.
        /// </summary>
        private const double LimitedDirectionRatio = 0.41421356237309503;

        /// <summary>The designer surface this tool works on.</summary>
        protected IDesignerSurface designerSurface;

        /// <summary>The rubber-band preview of the control being drawn.</summary>
        protected UIElement tentativeElement;

        /// <summary>The panel the controls are drawn on (the surface's root canvas).</summary>
        protected Panel parentPanel;

        /// <summary>The grid snapping service of the surface.</summary>
        protected ISnappingService snappingService;

        /// <summary>State of the modifier keys, read while drawing.</summary>
        protected KeyState keyState = new KeyState();

        /// <summary>True from the first press of a drawing until it is committed or cancelled.</summary>
        protected bool isCreating;

        private readonly CommandBinding escCommand;

        private FrameworkElement commandTarget;

        private Adorner editPointAdorner;

        protected ControlMouseEventStrategyBase()
        {
            // ApplicationCommands.Stop is the command bound to the Esc key.
            escCommand = new CommandBinding(ApplicationCommands.Stop);
            escCommand.CanExecute += (sender, e) => CanExecuteEscCommand(sender, e);
            escCommand.Executed += (sender, e) => EscCommandExecuted(sender, e);
        }

        /// <summary>
        /// The stroke of the preview, chosen to stand out against the canvas background.
        /// </summary>
        protected Brush TentativeElementStroke
        {
            get
            {
                return ColorHelper.GetComponentEditingColor(parentPanel.Background);
            }
        }

        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            designerSurface = designer;
            parentPanel = designer.RootCanvas;
            snappingService = designer.ServiceManager.LookUpService<ISnappingService>();

            // The command is bound on the surface's parent, as the connection-point tool does.
            commandTarget = designer.Surface.Parent as FrameworkElement;
            if (commandTarget != null)
            {
                commandTarget.CommandBindings.Add(escCommand);
            }
        }

        public override void CleanUp()
        {
            if (commandTarget != null)
            {
                commandTarget.CommandBindings.Remove(escCommand);
                commandTarget = null;
            }

            if (IsInTheMiddleOfCreation())
            {
                CancelNewElementCreation();
            }

            if (designerSurface != null)
            {
                designerSurface.Surface.Cursor = null;
            }

            base.CleanUp();
        }

        /// <summary>
        /// End point that makes the box from the start point a square, keeping the drag's
        /// direction; the longer side wins. For example (0,0)-(10,4) gives (10,10).
        /// </summary>
        public static Point GetUniformScaleGrowthPoint(Point startPoint, Point endPoint)
        {
            double dx = endPoint.X - startPoint.X;
            double dy = endPoint.Y - startPoint.Y;
            double side = Math.Max(Math.Abs(dx), Math.Abs(dy));

            return new Point(startPoint.X + (dx < 0 ? -side : side),
                             startPoint.Y + (dy < 0 ? -side : side));
        }

        /// <summary>
        /// Start point mirrored through the drag origin, so that the origin becomes the centre of
        /// the shape. For example origin (10,10) and end (15,12) give (5,8).
        /// </summary>
        public static Point GetUniformDirectionGrowthPoint(Point startPoint, Point endPoint)
        {
            return new Point((2 * startPoint.X) - endPoint.X, (2 * startPoint.Y) - endPoint.Y);
        }

        /// <summary>
        /// End point limited to the horizontal, the vertical or a 45° diagonal from the start
        /// point, whichever is nearest to the drag direction.
        /// </summary>
        protected static Point GetLimitedDirectionPoint(Point startPoint, Point endPoint)
        {
            double dx = endPoint.X - startPoint.X;
            double dy = endPoint.Y - startPoint.Y;
            double absX = Math.Abs(dx);
            double absY = Math.Abs(dy);

            if (absY <= absX * LimitedDirectionRatio)
            {
                return new Point(endPoint.X, startPoint.Y);
            }

            if (absX <= absY * LimitedDirectionRatio)
            {
                return new Point(startPoint.X, endPoint.Y);
            }

            double side = (absX + absY) / 2;
            return new Point(startPoint.X + (dx < 0 ? -side : side),
                             startPoint.Y + (dy < 0 ? -side : side));
        }

        /// <summary>Snaps a point of the parent panel to the grid.</summary>
        protected Point GetSnappedPoint(Point point)
        {
            return snappingService.GetSnappingPoint(point);
        }

        /// <summary>
        /// Snaps a point given in the element's own coordinates: it is moved onto the canvas by the
        /// element's Canvas.Left/Top, snapped there and moved back.
        /// </summary>
        protected Point GetSnappedPoint(UIElement element, Point point)
        {
            double left = Canvas.GetLeft(element);
            double top = Canvas.GetTop(element);
            left = double.IsNaN(left) ? 0 : left;
            top = double.IsNaN(top) ? 0 : top;

            Point snapped = snappingService.GetSnappingPoint(new Point(left + point.X, top + point.Y));
            return new Point(snapped.X - left, snapped.Y - top);
        }

        /// <summary>
        /// Adds a new control to the parent panel through the designer's command invoker, in one
        /// transaction, so that the creation is undone in one step.
        /// </summary>
        protected void AddElementToDesigner(UIElement element, string transactionName)
        {
            ITransaction transaction = null;
            try
            {
                transaction = designerSurface.TransactionManager.CreateTransaction(transactionName);

                DesignerCommand command = new CreateComponentCommand(designerSurface, parentPanel, element);
                designerSurface.CommandInvoker.Invoke(command);

                transaction.Commit();
            }
            catch (AbortedProcedureException abortedException)
            {
                MessageBox.Show(abortedException.Message);
            }
            finally
            {
                if (transaction != null && designerSurface.TransactionManager.InTransaction)
                {
                    transaction.Cancel();
                }
            }
        }

        /// <summary>True while a control is being drawn.</summary>
        protected bool IsInTheMiddleOfCreation()
        {
            return isCreating;
        }

        /// <summary>Drops the control being drawn: the preview is taken off the panel.</summary>
        protected void CancelNewElementCreation()
        {
            if (tentativeElement != null && parentPanel != null && parentPanel.Children.Contains(tentativeElement))
            {
                parentPanel.Children.Remove(tentativeElement);
            }

            if (designerSurface != null && Mouse.Captured == designerSurface.Surface)
            {
                designerSurface.Surface.ReleaseMouseCapture();
            }

            tentativeElement = null;
            isCreating = false;
        }

        /// <summary>Starts a drawing: builds the preview and puts it on the parent panel.</summary>
        protected void BeginNewElementCreation()
        {
            InitializeTentativeElement();
            if (tentativeElement != null)
            {
                // The preview must not take the mouse events that drive the drawing.
                tentativeElement.IsHitTestVisible = false;
                parentPanel.Children.Add(tentativeElement);
            }

            designerSurface.Surface.CaptureMouse();
            isCreating = true;
        }

        /// <summary>
        /// Puts the point-editing adorner of the given type over the element. With
        /// <paramref name="isEditPointsMode"/> the element is switched into edit-points mode, which
        /// hides it while the adorner draws its outline.
        /// </summary>
        protected void InitializeEditPointAdorner(UIElement element, Type adornerType, bool isEditPointsMode)
        {
            if (element == null || adornerType == null)
            {
                return;
            }

            AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
            if (layer == null)
            {
                return;
            }

            editPointAdorner = (Adorner)Activator.CreateInstance(adornerType, element);
            layer.Add(editPointAdorner);

            ISupportEditPoints editPoints = element as ISupportEditPoints;
            if (isEditPointsMode && editPoints != null)
            {
                editPoints.IsInEditPointsMode = true;
                element.CoerceValue(UIElement.OpacityProperty);
            }
        }

        /// <summary>
        /// Takes the point-editing adorner off the element and leaves edit-points mode.
        /// </summary>
        protected void ClearUpEditPointAdroner(UIElement element)
        {
            if (element == null)
            {
                return;
            }

            if (editPointAdorner != null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
                if (layer != null)
                {
                    layer.Remove(editPointAdorner);
                }
                editPointAdorner = null;
            }

            ISupportEditPoints editPoints = element as ISupportEditPoints;
            if (editPoints != null && editPoints.IsInEditPointsMode)
            {
                editPoints.IsInEditPointsMode = false;
                element.CoerceValue(UIElement.OpacityProperty);
            }
        }

        /// <summary>Esc can always be handled by a drawing tool.</summary>
        protected virtual void CanExecuteEscCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>Esc drops the drawing in progress, or else leaves the tool.</summary>
        protected virtual void EscCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsInTheMiddleOfCreation())
            {
                CancelNewElementCreation();
                return;
            }

            designerSurface.EventHandler = null;
        }

        /// <summary>Builds the preview and stores it in <see cref="tentativeElement"/>.</summary>
        protected abstract void InitializeTentativeElement();

        /// <summary>The start and end point of the preview once the modifier keys are applied.</summary>
        protected abstract PointCollection GetUpdatedPointsBasedOnKeyState(Point startPoint, Point endPoint, KeyState keyState);

        /// <summary>Moves the preview to the given start and end point.</summary>
        protected abstract void UpdateTentativeElement(Point startPoint, Point endPoint);

        /// <summary>Builds the new control from the preview and adds it to the designer.</summary>
        protected abstract void GenerateNewElement();

        /// <summary>Builds a control of default size at the preview's position (a click without a drag).</summary>
        protected abstract void GenerateNewDefaultElement();
    }
}
