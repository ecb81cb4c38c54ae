/*
 * Overlays a draggable thumb on one connection point and moves that point to the snapped mouse
 * position when a drag ends. The constructor binds the thumb's size and stroke thickness to the
 * adorned point, and ArrangeOverride stretches the thumb over the point's rendered area. The
 * drag-completed handler passes the point's Guid and the new root-canvas position to the shared
 * ConnectionPointsEditor, which rewrites the owning component's connection point collection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public class ConnectionPointManipulationAdorner : Adorner
    {
        private VisualCollection visualChildren;

        private ConnectionPointThumb connPointThumb;

        private IDesignerSurface designer;
        private ConnectionPointsEditor editor;

        private ISnappingService snappingService;

        public ConnectionPointManipulationAdorner(FrameworkElement component,
                    IDesignerSurface designer, ConnectionPointsEditor editor)
            : base(component)
        {
            // Only DragCompleted is handled, so the point does not follow the mouse during a drag;
            // it moves once, when the button is released.
            this.connPointThumb = new ConnectionPointThumb();
            this.connPointThumb.Cursor = Cursors.SizeAll;
            this.connPointThumb.DragCompleted += this.DragCompletedHandler;
            // Width, Height and stroke thickness are bound to the adorned point, so the thumb
            // keeps matching the point if those values change.
            Binding binding = new Binding(WidthProperty.Name);
            binding.Source = component;
            this.connPointThumb.SetBinding(WidthProperty, binding);

            binding = new Binding(HeightProperty.Name);
            binding.Source = component;
            this.connPointThumb.SetBinding(HeightProperty, binding);

            binding = new Binding(ConnectionPoint.StrokeThicknessProperty.Name);
            binding.Source = component;
            this.connPointThumb.SetBinding(ConnectionPointThumb.StrokeThicknessProperty, binding);

            // The thumb must be in the adorner's own visual collection, which GetVisualChild and
            // VisualChildrenCount expose, or it would not be rendered or hit-tested.
            this.visualChildren = new VisualCollection(this);
            this.visualChildren.Add(this.connPointThumb);

            this.designer = designer;
            this.editor = editor;

            this.snappingService = designer.ServiceManager.LookUpService<ISnappingService>();
        }

        protected override Visual GetVisualChild(int index)
        {
            return this.visualChildren[index];
        }

        protected override int VisualChildrenCount
        {
            get { return this.visualChildren.Count; }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            this.connPointThumb.Arrange(new Rect(this.AdornedElement.RenderSize));

            return finalSize;
        }

        private void DragCompletedHandler(object sender, DragCompletedEventArgs e)
        {
            IConnectionPoint point = this.AdornedElement as IConnectionPoint;
            // The final location is read from the mouse relative to the root canvas, not from drag
            // deltas, and then snapped, because MoveConnectionPoint expects root-canvas
            // coordinates. The cast assumes the adorned element implements IConnectionPoint.
            Point position = Mouse.GetPosition(this.designer.RootCanvas);
            position = this.snappingService.GetSnappingPoint(position);
            this.editor.MoveConnectionPoint(point.Guid, position);
        }
    }
}
