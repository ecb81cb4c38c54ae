using System;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Defines the <see cref="T:UDLSGMouseEventStrategy"/>.
    /// </summary>
    internal class UDLSGMouseEventStrategy : GraphControlMouseEventStrategyBase
    {
        private double elementAdornedOpacity;

        /// <inheritdoc />
        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            if (elementAdorned != null)
            {
                designerSurface.ContextMenu = new UserDefinedLineSegmentGraphEditPointContextMenu(elementAdorned).ContextMenu;

                this.InitializeEditPointAdorner(elementAdorned, typeof(UserDefinedLineSegmentGraphEditAxisAdorner), false);

                UserDefinedLineSegmentGraph control = elementAdorned as UserDefinedLineSegmentGraph;
                // Keeps the axis opacity from before point editing is entered.
                elementAdornedOpacity = control.AxisOpacity;
                control.IsInEditPointsMode = true;
                // Re-evaluates AxisOpacity now that IsInEditPointsMode is set, so the value
                // reflects edit mode.
                control.CoerceValue(UserDefinedLineSegmentGraph.AxisOpacityProperty);

                // When axes already exist, editing starts by filling points; with none, it starts
                // by drawing lines.
                if (control.AxisInformationCollection.Count > 0)
                {
                    control.EditMode = BasicShapeEditMode.DragEdit;
                }
                else
                {
                    control.EditMode = BasicShapeEditMode.ManualEdit;
                }

                ISelectionService selectionService = designer.ServiceManager.LookUpService<ISelectionService>();
                // This subscription stays active until CleanUp removes it.
                selectionService.SelectionChanging += new SelectionChangeEventHandler(selectionService_SelectionChanging);
            }
        }

        public override void CleanUp()
        {
            base.CleanUp();
            ((UserDefinedLineSegmentGraph)elementAdorned).CoerceValue(UserDefinedLineSegmentGraph.AxisOpacityProperty);
            IDesignerSurface designer = DesignerManager.Instance.GetDesigner(elementAdorned);
            ISelectionService selectionService = designer.ServiceManager.LookUpService<ISelectionService>();
            // A new delegate with the same target and method equals the subscribed one, so this
            // removes the handler added in Initialize.
            selectionService.SelectionChanging -= new SelectionChangeEventHandler(selectionService_SelectionChanging);
        }

        public override void Drop(object sender, DragEventArgsWrapper args)
        {
            // Marks the drop as handled so nothing is dropped while points are edited.
            args.Handled = true;
        }

        void selectionService_SelectionChanging(object sender, DesignerEventArgs args)
        {
            // Clearing the surface's handler leaves point-editing mode as soon as the selection
            // starts to change.
            designerSurface.EventHandler = null;
        }

        public override void DragOver(object sender, DragEventArgsWrapper args)
        {
            // Shows no drop effect, so drag-over gives no feedback in this mode.
            args.Effects = DragDropEffects.None;
        }
    }
}
