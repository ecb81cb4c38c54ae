/*
 * Reorders a caller-supplied list of elements by z-index, using a sort direction chosen by the
 * requested operation. The list is sorted in place, so the caller sees the new order. Undo and
 * Redo change nothing, so undoing this command leaves the list in its sorted order.
 */
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Commands
{
    public class ZIndexCommand : ICommand
    {
        private bool isInvoked;
        private IZIndexService zindex;
        private IDesignerSurface designer;
        /// <summary>
        /// Holds the caller's list itself rather than a copy.
        /// </summary>
        private List<UIElement> list;
        private ZIndexOptions operation;

        public ZIndexCommand(IDesignerSurface designer, List<UIElement> list, ZIndexOptions operation)
        {
            this.designer = designer;
            this.zindex = designer.ServiceManager.LookUpService<IZIndexService>();
            this.list = list;
            this.operation = operation;
        }

        #region ICommand members
        public bool IsInvoked
        {
            get { return isInvoked; }
        }

        public void Invoke()
        {
            // BringToFront and SendBackward sort ascending, and BringForward and SendToBack sort
            // descending; any other value leaves the list as it was.
            switch (operation)
            {
                case ZIndexOptions.BringToFront:

                    ZIndexComparer compare1 = new ZIndexComparer(SortingOrder.Asc);
                    list.Sort(compare1);

                    break;
                case ZIndexOptions.BringForward:

                    ZIndexComparer compare2 = new ZIndexComparer(SortingOrder.Desc);
                    list.Sort(compare2);
                    
                    break;
                case ZIndexOptions.SendToBack:
                    
                    ZIndexComparer compare3 = new ZIndexComparer(SortingOrder.Desc);
                    list.Sort(compare3);

                    break;
                case ZIndexOptions.SendBackward:
                    
                    ZIndexComparer compare4 = new ZIndexComparer(SortingOrder.Asc);
                    list.Sort(compare4);

                    break;
                default: break;
            }
        }

        public void Undo()
        {
            //DO NOTHING
        }

        public void Redo()
        {
            //DO NOTHING
        }
        #endregion
    }

}
