/*
 * Shared design-time mouse handling for an existing graph control. Initialize records the adorned
 * graph only when exactly one component is selected and that component is a GraphControlBase. The
 * hooks for tentative and new elements are empty or return null, so nothing is drawn or created
 * through them. Most button events are marked handled, which keeps them from the surface. The
 * exceptions are a double click, which nulls designerSurface.EventHandler, and MouseMove, which
 * leaves its event unhandled.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;
using System.Windows.Media;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    internal class GraphControlMouseEventStrategyBase : ControlMouseEventStrategyBase
    {
        /// <summary>
        /// Null when zero or several components are selected, or when the single selection is not a
        /// GraphControlBase; derived classes check it before use.
        /// </summary>
        protected GraphControlBase elementAdorned;

        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            ISelectionService selectionService = designerSurface.ServiceManager.LookUpService<ISelectionService>();
            if (selectionService.GetSelectedComponent().Count == 1)
            {
                elementAdorned = selectionService.GetSelectedComponent()[0] as GraphControlBase;
            }
        }

        public override void CleanUp()
        {
            // The edit point adorner is removed and the context menu cleared before the base
            // cleanup runs.
            ClearUpEditPointAdroner(elementAdorned);
            designerSurface.ContextMenu = null;
            base.CleanUp();
        }

        protected override void InitializeTentativeElement()
        {
        }

        protected override PointCollection GetUpdatedPointsBasedOnKeyState(Point startPoint, Point endPoint, KeyState keyState)
        {
            return null;
        }

        protected override void UpdateTentativeElement(Point startPoint, Point endPoint)
        {

        }

        protected override void GenerateNewElement()
        {
        }

        protected override void GenerateNewDefaultElement()
        {
        }

        public override void MouseLeftButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseLeftButtonDown(sender, args);

            // On a double click (ClickCount 2) the surface drops this strategy and the event is
            // left unhandled, so it passes on to other handlers.
            if (args.ClickCount >= 2)
            {
                designerSurface.EventHandler = null;
            }
            else
            {
                args.Handled = true;
            }
        }

        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            // The move is marked unhandled so that other handlers still receive the source event.
            args.SourceEvent.Handled = false;
        }

        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            args.Handled = true;
        }

        public override void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonDown(sender, args);
            // The right press is consumed here, and the menu is opened on button release in
            // MouseRightButtonUp.
            args.Handled = true;
        }

        public override void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonUp(sender, args);
            // The context menu is opened only when one was assigned; the line-segment graph
            // has none.
            if (designerSurface.ContextMenu != null)
            {
                designerSurface.ContextMenu.IsOpen = true;
            }
            args.Handled = true;
        }
    }
}
