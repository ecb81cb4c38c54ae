/*
 * Sets up the context menu for a graph control's edit-point mode so that only leaving edit mode
 * and the move command stay usable. UpdateContextMenu disables every entry in the inherited item
 * list, then re-enables the exit entry and adds and checks the move entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.ContextMenu;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.Engine;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// GraphControlContextMenu
    /// </summary>
    public class GraphControlContextMenu : EditPointContextMenuController
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element"></param>
        public GraphControlContextMenu(UIElement element)
            : base(element)
        {

        }

        /// <summary>
        /// UpdateContextMenu
        /// </summary>
        protected override void UpdateContextMenu()
        {
            // Disabling all entries first means any item the base class put in the list stays
            // unusable unless it is turned back on below.
            foreach (MenuItem item in listMenuItems)
            {
                item.IsEnabled = false;
            }

            // This is enabled after the loop so that, even if the exit item is in listMenuItems,
            // the blanket disable does not leave it greyed out.
            itemExitEditPoint.IsEnabled = true;
            base.AddMenuItem(itemMove);
            // Checking the move item marks it as the current edit action in the menu.
            itemMove.IsChecked = true;
        }

        /// <summary>
        /// Click_EditPointMove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void Click_EditPointMove(Object sender, RoutedEventArgs args)
        {
        }

        /// <summary>
        /// Click_EditPointAdd
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void Click_EditPointAdd(Object sender, RoutedEventArgs args)
        {
        }

        /// <summary>
        /// Click_EditPointDelete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void Click_EditPointDelete(Object sender, RoutedEventArgs args)
        {
        }
   	}
}
