/*
 * Builds the edit-point context menu for a shape element and links its items to the shape's edit
 * mode. UpdateContextMenu first disables every item. It then shows or hides the move, add and
 * delete items from the shape's CanBeMoved, CanBeAdded and CanBeDeleted flags, and finally marks
 * the item that matches the current mode. The click handlers work the other way, writing the
 * chosen mode into the EditMode of a fill area, pen tool or polyline element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.ContextMenu;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    [SerializableAttribute]
    public class EditPointContextMenu : EditPointContextMenuController
    {
        /// <summary>
        /// These names are compared with the runtime type name of the element in
        /// UpdateContextMenuStatus, so they must match the class names exactly; a renamed or
        /// derived class falls through to the default case.
        /// </summary>
        private const string LineType = "IPCSLine";
        private const string ArcType = "IPCSArc";
        private const string PolyLineType = "IPCSPolyLine";
        private const string PenToolType = "IPCSPenTool";
        private const string CircleType = "IPCSCircle";
        private const string EllipseType = "IPCSEllipse";
        private const string SectorType = "IPCSSector";
        private const string RectangleType = "IPCSRectangle";
        private const string FillAreaType = "IPCSFillArea";
		private const string MarkerType = "IPCSMarker";

		public EditPointContextMenu(UIElement element)
            : base(element)
        {
        }

        protected override void UpdateContextMenu()
        {
            // Every listed item starts disabled, so nothing enabled for an earlier element stays
            // enabled.
            foreach (MenuItem item in listMenuItems)
            {
                item.IsEnabled = false;
            }
            // Exit is re-enabled before the type check, so leaving edit-point mode stays available
            // even when the element is not a BasicShapeBase.
            itemExitEditPoint.IsEnabled = true;
            if (element is BasicShapeBase)
            {
                if (((BasicShapeBase)element).CanBeMoved)
                {
                    AddMenuItem(itemMove);
                }
                else
                {
                    RemoveMenuItem(itemMove);
                }
                if (((BasicShapeBase)element).CanBeAdded)
                {
                    AddMenuItem(itemAdd);
                }
                else
                {
                    RemoveMenuItem(itemAdd);
                }
                if (((BasicShapeBase)element).CanBeDeleted)
                {
                    AddMenuItem(itemDelete);
                }
                else
                {
                    RemoveMenuItem(itemDelete);
                }
                // Only BasicShapeBase elements get their checked state set; other elements skip
                // this step.
                UpdateContextMenuStatus();
            }
        }

        private void UpdateContextMenuStatus()
        {
            switch (element.GetType().Name)
            {
                // For lines, arcs and sectors, Move is checked as a fixed value rather than read
                // from the element.
                case LineType:
                case ArcType:
                case SectorType:
                    {
                        SetMenuChecked(BasicShapeEditMode.Move);
                        break;
                    }
                // These three types pass their own EditMode, so the checked item follows the
                // element's current mode; for example, a polyline in Add mode gets the Add item
                // checked.
                case PolyLineType:
                    {
                        SetMenuChecked(((IPCSPolyLine)element).EditMode);
                        break;
                    }
                case PenToolType:
                    {
                        SetMenuChecked(((IPCSPenTool)element).EditMode);
                        break;
                    }
                case FillAreaType:
                    {
                        SetMenuChecked(((IPCSFillArea)element).EditMode);
                        break;
                    }
                // Circles, ellipses, rectangles and markers leave the checked state unchanged, the
                // same as any unlisted type.
                case CircleType:
                case EllipseType:
				case RectangleType:
				case MarkerType:
					{
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// The type tests run as one else-if chain, so the first matching type gets Move and any
        /// other element is left untouched.
        /// </summary>
        protected override void Click_EditPointMove(object sender, RoutedEventArgs args)
        {
            if (element is IPCSFillArea)
            {
                ((IPCSFillArea)element).EditMode = BasicShapeEditMode.Move;
            }
            else if (element is IPCSPenTool)
            {
                ((IPCSPenTool)element).EditMode = BasicShapeEditMode.Move;
            }
            else if (element is IPCSPolyLine)
            {
                ((IPCSPolyLine)element).EditMode = BasicShapeEditMode.Move;
            }
        }

        /// <summary>
        /// Sets Add as the EditMode of a fill area, pen tool or polyline element; an element of
        /// none of these types is left unchanged.
        /// </summary>
        protected override void Click_EditPointAdd(object sender, RoutedEventArgs args)
        {
            if (element is IPCSFillArea)
            {
                ((IPCSFillArea)element).EditMode = BasicShapeEditMode.Add;
            }
            if (element is IPCSPenTool)
            {
                ((IPCSPenTool)element).EditMode = BasicShapeEditMode.Add;
            }
            else if (element is IPCSPolyLine)
            {
                ((IPCSPolyLine)element).EditMode = BasicShapeEditMode.Add;
            }
        }

        /// <summary>
        /// Works like the Add handler but writes Delete, so the next UpdateContextMenuStatus passes
        /// Delete to SetMenuChecked for these types.
        /// </summary>
        protected override void Click_EditPointDelete(object sender, RoutedEventArgs args)
        {
            if (element is IPCSFillArea)
            {
                ((IPCSFillArea)element).EditMode = BasicShapeEditMode.Delete;
            }
            if (element is IPCSPenTool)
            {
                ((IPCSPenTool)element).EditMode = BasicShapeEditMode.Delete;
            }
            else if (element is IPCSPolyLine)
            {
                ((IPCSPolyLine)element).EditMode = BasicShapeEditMode.Delete;
            }
		}
    }
}
