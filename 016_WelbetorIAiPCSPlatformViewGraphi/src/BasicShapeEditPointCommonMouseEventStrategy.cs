using System.Windows;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy
{
    /// <summary>
    /// Edit-point mode of the basic shapes whose points are dragged on their own adorner (line,
    /// arc, sector, fill area): the selected shape gets its edit-points adorner and the edit-point
    /// context menu. A double click, Esc, "exit edit" or another selection leaves the mode.
    /// </summary>
    public class BasicShapeEditPointCommonMouseEventStrategy : ControlMouseEventStrategyBase
    {
        /// <summary>The shape whose points are edited; null unless exactly one shape was selected.</summary>
        protected BasicShapeBase elementAdorned;

        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            ISelectionService selectionService = designerSurface.ServiceManager.LookUpService<ISelectionService>();
            if (selectionService.GetSelectedComponent().Count == 1)
            {
                elementAdorned = selectionService.GetSelectedComponent()[0] as BasicShapeBase;
            }

            if (elementAdorned == null)
            {
                return;
            }

            designerSurface.ContextMenu = new EditPointContextMenu(elementAdorned).ContextMenu;
            InitializeEditPointAdorner(elementAdorned, GetEditPointsAdornerType(elementAdorned), true);

            // Points of a fill area are moved until the menu picks adding or deleting.
            IPCSFillArea fillArea = elementAdorned as IPCSFillArea;
            if (fillArea != null)
            {
                fillArea.EditMode = BasicShapeEditMode.Move;
            }

            selectionService.SelectionChanging += selectionService_SelectionChanging;
        }

        public override void CleanUp()
        {
            if (elementAdorned != null)
            {
                ClearUpEditPointAdroner(elementAdorned);
                ISelectionService selectionService = designerSurface.ServiceManager.LookUpService<ISelectionService>();
                selectionService.SelectionChanging -= selectionService_SelectionChanging;
                designerSurface.ContextMenu = null;
            }

            base.CleanUp();
        }

        /// <summary>The edit-points adorner of each shape this mode serves.</summary>
        private static System.Type GetEditPointsAdornerType(BasicShapeBase shape)
        {
            if (shape is IPCSSector)
            {
                return typeof(IPCSSectorEditPointsAdorner);
            }
            if (shape is IPCSArc)
            {
                return typeof(IPCSArcEditPointsAdorner);
            }
            if (shape is IPCSLine)
            {
                return typeof(IPCSLineEditPointsAdorner);
            }
            if (shape is IPCSFillArea)
            {
                return typeof(IPCSFillAreaEditPointsAdorner);
            }
            return null;
        }

        private void selectionService_SelectionChanging(object sender, DesignerEventArgs args)
        {
            designerSurface.EventHandler = null;
        }

        /// <summary>No control is drawn in this mode, so the drawing hooks do nothing.</summary>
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
            if (args.ClickCount >= 2)
            {
                designerSurface.EventHandler = null;
                return;
            }
            args.Handled = true;
        }

        public override void MouseMove(object sender, MouseEventArgsWrapper args)
        {
            args.SourceEvent.Handled = true;
        }

        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            args.Handled = true;
        }

        public override void MouseRightButtonDown(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonDown(sender, args);
            args.Handled = true;
        }

        public override void MouseRightButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            base.MouseRightButtonUp(sender, args);
            if (designerSurface.ContextMenu != null)
            {
                designerSurface.ContextMenu.IsOpen = true;
            }
            args.Handled = true;
        }

        public override void Drop(object sender, DragEventArgsWrapper args)
        {
            args.Handled = true;
        }

        public override void DragOver(object sender, DragEventArgsWrapper args)
        {
            args.Effects = DragDropEffects.None;
        }
    }
}
