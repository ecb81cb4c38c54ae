/*
 * Design-time mouse strategy for a selected graph control other than UserDefinedLineSegmentGraph.
 * Initialize gives the surface the graph's context menu, sets up GraphControlEditAdorner edit
 * points and subscribes to the selection service's SelectionChanging event. That event detaches
 * this strategy by nulling the surface's EventHandler. CleanUp unsubscribes, and dragging or
 * dropping over the graph is refused.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    internal class GraphControlMouseEventStrategy : GraphControlMouseEventStrategyBase
    {
        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);
            // elementAdorned is null unless exactly one graph control was selected, so a null or
            // line-segment graph gets no menu, adorner or subscription.
            if (elementAdorned != null && !(elementAdorned is UserDefinedLineSegmentGraph))
            {
                designerSurface.ContextMenu = new GraphControlContextMenu(elementAdorned).ContextMenu;

                InitializeEditPointAdorner(elementAdorned, typeof(GraphControlEditAdorner), false);
                designer.ServiceManager.LookUpService<ISelectionService>().SelectionChanging += selectionService_SelectionChanging;
            }
        }

        public override void CleanUp()
        {
            base.CleanUp();
            // The designer is found from elementAdorned here, not through designerSurface as in
            // Initialize.
            DesignerManager.Instance.GetDesigner(elementAdorned).ServiceManager.LookUpService<ISelectionService>().SelectionChanging -= selectionService_SelectionChanging;
        }

        public override void Drop(object sender, DragEventArgsWrapper args)
        {
            args.Handled = true;
        }

        private void selectionService_SelectionChanging(object sender, DesignerEventArgs args)
        {
            this.designerSurface.EventHandler = null;
        }

        public override void DragOver(object sender, DragEventArgsWrapper args)
        {
            // None tells the drag source that no drop is accepted here, and Drop also marks the
            // event handled.
            args.Effects = DragDropEffects.None;
        }
    }
}
