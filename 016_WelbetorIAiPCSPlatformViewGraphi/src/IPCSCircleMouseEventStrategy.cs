/*
 * Creates IPCSCircle elements using the ellipse strategy's Ellipse preview. The uniform-scale and
 * uniform-direction adjustments are applied on every drag, with or without modifier keys. On
 * release a circle is placed at the preview's position and size.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;
using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    public class IPCSCircleMouseEventStrategy : IPCSEllipseMouseEventStrategy
    {
        protected override PointCollection GetUpdatedPointsBasedOnKeyState(Point startPoint, Point endPoint, KeyState keyState)
        {
            PointCollection pointCollection = new PointCollection();
            Point pos1 = startPoint;
            Point pos2 = endPoint;

            // keyState is ignored. The end point is always made uniform first, then the start
            // point is adjusted against it, so the preview is always constrained.
            pos2 = ControlMouseEventStrategyBase.GetUniformScaleGrowthPoint(startPoint, endPoint);
            pos1 = ControlMouseEventStrategyBase.GetUniformDirectionGrowthPoint(startPoint, pos2);

            pointCollection.Add(pos1);
            pointCollection.Add(pos2);
            return pointCollection;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "really need to not allow any exceptions after it is delated")]
        protected override void GenerateNewElement()
        {
            IPCSCircle newElement = new IPCSCircle();
            Ellipse ellipse = tentativeElement as Ellipse;
            try
            {
                Canvas.SetLeft(newElement, Canvas.GetLeft(ellipse));
                Canvas.SetTop(newElement, Canvas.GetTop(ellipse));
                // Because the circle's callbacks keep both dimensions equal, the height set on the
                // next line decides the final size of both.
                newElement.ShapeWidth = ellipse.Width;
                newElement.ShapeHeight = ellipse.Height;
            }
            catch (ArgumentOutOfRangeException)
            {
                // If a size setter throws ArgumentOutOfRangeException, no circle is added. Unlike
                // the arc, there is no separate minimum-size check before adding.
                return;
            }

            AddElementToDesigner(newElement, "IPCSCircleMouseEventStrategy Creation Transaction.");
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "really need to not allow any exceptions after it is delated")]
        protected override void GenerateNewDefaultElement()
        {
            IPCSCircle newElement = new IPCSCircle();
            // Places a new circle with its constructor defaults at the preview's canvas position.
            Canvas.SetLeft(newElement, Canvas.GetLeft(tentativeElement));
            Canvas.SetTop(newElement, Canvas.GetTop(tentativeElement));

            AddElementToDesigner(newElement, "IPCSCircleMouseEventStrategy Default Creation Transaction.");
        }

        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            ISelectionService selectionService = designer.ServiceManager.LookUpService<ISelectionService>();
            // Passes the current selection back to the selection service in ADD mode after base
            // initialization.
            selectionService.SetSelectedComponent(selectionService.GetSelectedComponent(), SelectionModes.ADD);
        }

        public override void MouseEnter(object sender, MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender, args);
            // The cursor is loaded from the stream keyed "IPCSCircle".
            Stream res = BasicShapeBase.GetCursorStream("IPCSCircle");
            designerSurface.Surface.Cursor = new Cursor(res);
        }
    }
}
