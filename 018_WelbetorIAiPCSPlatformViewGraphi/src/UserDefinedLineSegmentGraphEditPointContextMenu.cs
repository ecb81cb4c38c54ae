/*
 * Keeps a graph's edit-point menu in step with its EditMode: each menu click writes one mode onto
 * the element passed to the constructor, and each menu update adds the three items and checks the
 * one whose mode the graph currently holds, so the next update shows the last choice.
 */
using System;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.ContextMenu;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Edit-point menu of the user-defined line segment graph: Move drags the axes (DragEdit), Add
    /// draws a new axis line (ManualEdit), Delete removes the axis clicked (SelectEditPoint).
    /// </summary>
    public class UserDefinedLineSegmentGraphEditPointContextMenu : EditPointContextMenuController
    {
        /// <summary>
        /// The base controller keeps the element, and every handler below casts it to the graph.
        /// </summary>
        public UserDefinedLineSegmentGraphEditPointContextMenu(UIElement element)
            : base(element)
        {
        }

        protected override void UpdateContextMenu()
        {
            base.AddMenuItem(itemMove);
            base.AddMenuItem(itemAdd);
            base.AddMenuItem(itemDelete);

            UserDefinedLineSegmentGraph graph = element as UserDefinedLineSegmentGraph;
            // EditMode holds one value, so at most one item ends up checked; any other mode leaves
            // all three unchecked.
            itemMove.IsChecked = graph.EditMode == BasicShapeEditMode.DragEdit;
            itemAdd.IsChecked = graph.EditMode == BasicShapeEditMode.ManualEdit;
            itemDelete.IsChecked = graph.EditMode == BasicShapeEditMode.SelectEditPoint;
        }

        protected override void Click_EditPointMove(Object sender, RoutedEventArgs args)
        {
            ((UserDefinedLineSegmentGraph)element).EditMode = BasicShapeEditMode.DragEdit;
        }

        protected override void Click_EditPointAdd(Object sender, RoutedEventArgs args)
        {
            ((UserDefinedLineSegmentGraph)element).EditMode = BasicShapeEditMode.ManualEdit;
        }

        protected override void Click_EditPointDelete(Object sender, RoutedEventArgs args)
        {
            ((UserDefinedLineSegmentGraph)element).EditMode = BasicShapeEditMode.SelectEditPoint;
        }
    }
}
