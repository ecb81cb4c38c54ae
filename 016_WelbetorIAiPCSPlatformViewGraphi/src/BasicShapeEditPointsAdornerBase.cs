using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// A base class for all basic shape label adorners.
    /// </summary>
    public abstract class BasicShapeEditPointsAdornerBase : Adorner
    {
        #region Private members

        #region Fields

        /// <summary>
        /// Current designer
        /// </summary>
        private IDesignerSurface designerSurface;

        /// <summary>
        /// Snapping service used in moving the poly points
        /// </summary>
        protected ISnappingService snappingService;

        /// <summary>
        /// A tentative element used for the preview process.
        /// </summary>
        protected UIElement tentativeElement;

        /// <summary>
        /// The element being adorned.
        /// </summary>
        protected UIElement elementAdorned;

        /// <summary>
        /// The root canvas of the tentative element.
        /// </summary>
        protected Panel parentPanel;

        /// <summary>
        /// The collection of visuals created for adorner editing.
        /// </summary>
        protected VisualCollection visualCollection;

        /// <summary>
        /// The olddata (real data).
        /// </summary>
        protected PointCollection elementPointCollection;

        protected double leftMostPosition;
        protected double topMostPosition;
        private double adornerSize = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants.BasicShapeAdornerSize;

        #endregion
        #endregion

        #region Public members

        #region Methods

        #region Constructor

        /// <summary>
        /// Visual collection layout: the slots before BasicShapeThumbStartingIndex are reserved,
        /// one of them for the tentative element, and every slot after that is a thumb in the same
        /// order as elementPointCollection.
        /// </summary>
        protected BasicShapeEditPointsAdornerBase(UIElement element)
            : base(element)
        {
            // Initialize poly stuff

            this.elementPointCollection = new PointCollection();
            this.visualCollection = new VisualCollection(this);

            // Reserve space for tentative element
            for (int i = 0; i < Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants.BasicShapeThumbStartingIndex; i++)
            {
                // Null placeholders keep the thumb indexes fixed before the tentative element
                // exists.
                this.visualCollection.Add(null);
            }

            this.elementAdorned = element;
            this.leftMostPosition = Canvas.GetLeft(this.elementAdorned);
            this.topMostPosition = Canvas.GetTop(this.elementAdorned);
            this.designerSurface = DesignerManager.Instance.GetDesigner(this.elementAdorned);
            this.snappingService = designerSurface.ServiceManager.LookUpService<ISnappingService>();

            this.parentPanel = this.designerSurface.RootCanvas;

            // Extract element's geometry first
            this.ExtractPointCollection();

            // Generate tentative element
            this.GenerateTentativeElement();
            this.visualCollection[Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants.BasicShapeTentativeElementIndex] = this.tentativeElement;

            // Initialize polypoints adorner
            this.InitializeAdorner();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Create a designer transaction
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        protected ITransaction CreateDesignerTransaction(string description)
        {
            ITransaction toReturn = this.designerSurface.TransactionManager.CreateTransaction(
                                                   description);
            return toReturn;
        }

        /// <summary>
        /// Update element adorned property
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        protected void UpdateElementAdornedProperty(string propertyName, object value)
        {
            // Writing through TypeDescriptor means the value passes through the property's
            // descriptor and not a direct field write. An unknown name gives a null descriptor,
            // and the SetValue call then throws.
            PropertyDescriptor property = TypeDescriptor.GetProperties(this.elementAdorned).Find(propertyName, false);
            property.SetValue(this.elementAdorned, value);
        }

        /// <summary>
        /// Initialize this adorner
        /// </summary>
        protected virtual void InitializeAdorner()
        {
            // Add handlers for dragging the thumb
            // Use delegates here so that handlers can be removed as needed
            DragStartedEventHandler dragStartedEventHandler =
                                   new DragStartedEventHandler(this.EditPointDragStarted);
            DragDeltaEventHandler dragDeltaEventHandler =
                                    new DragDeltaEventHandler(this.EditPointDragDelta);
            DragCompletedEventHandler dragCompletedEventHandler =
                                      new DragCompletedEventHandler(this.EditPointDragCompleted);

            // Build adorner's visual collection.
            int count = this.elementPointCollection.Count;
            for (int i = 0; i < count; i++)
            {
                // Add drag 'thumbs'.
                Thumb pointThumb = CreateEditPointThumb();
                pointThumb.DragStarted += dragStartedEventHandler;
                pointThumb.DragDelta += dragDeltaEventHandler;
                pointThumb.DragCompleted += dragCompletedEventHandler;
                this.visualCollection.Add(pointThumb);
            }
        }

        /// <summary>
        /// ReInitialize this adorner
        /// </summary>
        protected virtual void ReInitializeAdorner()
        {
            int count = this.elementPointCollection.Count;
            // Thumbs are counted from the slot after the tentative element.
            int thumbStartingIndex = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants.BasicShapeTentativeElementIndex + 1;
            // Only adds or removes thumbs until their number matches the point count; existing
            // thumbs are kept.
            if (this.visualCollection != null
                && this.visualCollection.Count > thumbStartingIndex)
            {
                // Add handlers for dragging the thumb
                // Use delegates here so that handlers can be removed as needed
                DragStartedEventHandler dragStartedEventHandler =
                                       new DragStartedEventHandler(this.EditPointDragStarted);
                DragDeltaEventHandler dragDeltaEventHandler =
                                        new DragDeltaEventHandler(this.EditPointDragDelta);
                DragCompletedEventHandler dragCompletedEventHandler =
                                          new DragCompletedEventHandler(this.EditPointDragCompleted);

                // A positive deviation means thumbs are missing and a negative one means there are
                // extra thumbs; the extras are taken off the end.
                int deviation = count - (this.visualCollection.Count - thumbStartingIndex);
                if (deviation < 0)
                {
                    // Remove the visual collections count - edit points count
                    deviation *= (-1);
                    for (int j = 0; j < deviation; j++)
                    {
                        Thumb removee = this.visualCollection[this.visualCollection.Count - 1] as Thumb;
                        // The handlers are new delegates to the same methods, so removing them
                        // detaches the handlers that were added before, because delegate equality
                        // compares the target and the method.
                        removee.DragStarted -= dragStartedEventHandler;
                        removee.DragDelta -= dragDeltaEventHandler;
                        removee.DragCompleted -= dragCompletedEventHandler;
                        this.visualCollection.Remove(removee);
                    }
                }
                else // 0 - n
                {
                    // Build adorner's visual collection.
                    for (int i = 0; i < deviation; i++)
                    {
                        // Add drag 'thumbs'.
                        Thumb pointThumb = CreateEditPointThumb();
                        pointThumb.DragStarted += dragStartedEventHandler;
                        pointThumb.DragDelta += dragDeltaEventHandler;
                        pointThumb.DragCompleted += dragCompletedEventHandler;
                        this.visualCollection.Add(pointThumb);
                    }
                }
            }
        }

        /// <summary>
        /// Create an edit point thumb.
        /// </summary>
        /// <returns></returns>
        protected static Thumb CreateEditPointThumb()
        {
            Thumb toReturn = new EditPointThumb(Cursors.Arrow);
            toReturn.Cursor = Constants.BasicShapeAdornerCursor;
            toReturn.Background = Constants.BasicShapeAdornerBackground;
            toReturn.Opacity = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants.BasicShapeThumbDefaultOpacity;
            return toReturn;
        }

        /// <summary>
        /// Get the snapped point
        /// </summary>
        /// <param name="tentativePoint"></param>
        /// <returns></returns>
        protected Point GetSnappedPoint(Point tentativePoint)
        {
            // The snapping service works in root-canvas coordinates, so the point is shifted there
            // and back again to element-local space.
            Point absPoint = new Point(leftMostPosition + tentativePoint.X,
                                       topMostPosition + tentativePoint.Y);
            absPoint = this.snappingService.GetSnappingPoint(absPoint);

            tentativePoint.X = absPoint.X - leftMostPosition;
            tentativePoint.Y = absPoint.Y - topMostPosition;

            return tentativePoint;
        }

        /// <summary>
        /// Called to re-position the child elements of this adorner - For now without margin
        /// </summary>
        /// <param name="finalSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The position is read again because the element may have moved since the adorner was
            // created.
            this.leftMostPosition = Canvas.GetLeft(this.elementAdorned);
            this.topMostPosition = Canvas.GetTop(this.elementAdorned);

            int thumbStartingIndex = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants.BasicShapeThumbStartingIndex;
            // Each thumb is centred on its point, so its corner is offset by half the adorner
            // size.
            double thumbSize = this.adornerSize / 2.0;
            double horizontalPosition, verticalPosition;
            // This loop assumes there is a thumb for every point, which InitializeAdorner and
            // ReInitializeAdorner keep true.
            foreach (Point p in this.elementPointCollection)
            {
                horizontalPosition = p.X - thumbSize;
                verticalPosition = p.Y - thumbSize;
                ((Thumb)this.visualCollection[thumbStartingIndex]).Height =
                    ((Thumb)this.visualCollection[thumbStartingIndex]).Width = this.adornerSize;
                ((UIElement)this.visualCollection[thumbStartingIndex]).Arrange
                    (
                        new Rect(horizontalPosition, verticalPosition, this.adornerSize, this.adornerSize)
                    );
                ((Thumb)this.visualCollection[thumbStartingIndex]).Foreground = 
                                              ColorHelper.GetAdornerThumbColor(this.parentPanel.Background);
                thumbStartingIndex++;
            }

            // Arrange the tentative element
            ((UIElement)this.visualCollection[Constants.BasicShapeTentativeElementIndex]).Arrange(new Rect(finalSize));

            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Gets the transform for the adorner and adjusts the adorner size
        /// to the current zoom of the canvas.
        /// </summary>
        /// <param name="transform"></param>
        /// <returns>The transform to be applied.</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            IZoomCanvasSevice zoomscvice = designerSurface.ServiceManager.LookUpService<IZoomCanvasSevice>();
            // Dividing the thumb size by the current zoom keeps the thumbs the same size on
            // screen. For example, size 8 at zoom 2 gives 4 canvas units.
            this.adornerSize = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants.BasicShapeAdornerSize
                               / zoomscvice.Current;

            return transform;
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualCollection[index];
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return visualCollection.Count;
            }
        }

        #endregion

        #endregion

        #endregion

        #region Abstract Members

        #region Methods

        /// <summary>
        /// Extract the point collection from the adorned element's data properties
        /// </summary>
        protected abstract void ExtractPointCollection();

        /// <summary>
        /// Generate tentative element for editing.
        /// </summary>
        protected abstract void GenerateTentativeElement();

        /// <summary>
        /// Update the element's points after editing.
        /// </summary>
        protected abstract void UpdateElementPoints();

        /// <summary>
        /// What to do when drag started
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected abstract void EditPointDragStarted(object sender,
                                                      DragStartedEventArgs e);

        /// <summary>
        /// What to do when the drag thumb move - the preview process.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected abstract void EditPointDragDelta(object sender,
                                                    DragDeltaEventArgs e);

        /// <summary>
        /// What to do when drag completed - applying the change to the element.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected abstract void EditPointDragCompleted(object sender,
                                                        DragCompletedEventArgs e);
        #endregion
        #endregion
    }
}
