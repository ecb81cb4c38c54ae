/*
 * Base for the context menu shown while a shape's points are edited. The constructor builds a menu
 * whose fixed entries are an exit item and a separator. The Move, Add and Delete items are
 * prepared as checkable but left out, for subclasses to add or remove through AddMenuItem and
 * RemoveMenuItem from UpdateContextMenu, which runs each time the menu opens. SetMenuChecked keeps
 * those three items in step with the current edit mode.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.ContextMenu {
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
    
    public abstract class EditPointContextMenuController {

        protected ContextMenu menu;
        protected UIElement element;

        protected MenuItem itemExitEditPoint = new MenuItem();
        protected MenuItem itemMove = new MenuItem();
        protected MenuItem itemAdd = new MenuItem();
        protected MenuItem itemDelete = new MenuItem();


        /// <summary>
        /// Tracks the items this class has put in the menu, not the separator.
        /// </summary>
        protected List<MenuItem> listMenuItems = new List<MenuItem>();

        abstract protected void UpdateContextMenu();

        public EditPointContextMenuController(UIElement element) {
            this.element = element;

            menu = new ContextMenu();
            // Refreshing on Opened lets the subclass fit the items to the current state just
            // before display.
            menu.Opened += new RoutedEventHandler(menu_Opened);

            InstantiateContextMenu();
        }

        private void menu_Opened(object sender, RoutedEventArgs args) {
            UpdateContextMenu();
        }

        public ContextMenu ContextMenu {
            get { return menu; }
        }

        private void InstantiateContextMenu() {
            // Exit Edit
            itemExitEditPoint.Header = Resources.EditPointContextMenuExitEdit;
            itemExitEditPoint.Click += Click_ExitEditPoint;
            menu.Items.Add(itemExitEditPoint);
            listMenuItems.Add(itemExitEditPoint);


            // Move
            itemMove.Header = Resources.EditPointContextMenuMove;
            itemMove.Click += Click_EditPointMove;
            itemMove.IsCheckable = true;
            itemMove.IsChecked = false;


            // Add
            itemAdd.Header = Resources.EditPointContextMenuAdd;
            itemAdd.Click += Click_EditPointAdd;
            itemAdd.IsCheckable = true;
            itemAdd.IsChecked = false;


            // Delete
            itemDelete.Header = Resources.EditPointContextMenuDelete;
            itemDelete.Click += Click_EditPointDelete;
            itemDelete.IsCheckable = true;
            itemDelete.IsChecked = false;


            // Items added later by AddMenuItem appear after this separator.
            menu.Items.Add(new Separator());
        }

        /// <summary>
        /// Adds the item at most once, however often it is called, and enables it even if it was
        /// already present.
        /// </summary>
        protected void AddMenuItem(MenuItem item) {
            if (!menu.Items.Contains(item)) {
                menu.Items.Add(item);
                listMenuItems.Add(item);
            }

            item.IsEnabled = true;
        }

        /// <summary>
        /// Disables the item whether or not it was in the menu.
        /// </summary>
        protected void RemoveMenuItem(MenuItem item) {
            if (menu.Items.Contains(item)) {
                menu.Items.Remove(item);
                listMenuItems.Remove(item);
            }

            item.IsEnabled = false;
        }

        /// <summary>
        /// Clears all three checks, then checks the item matching editMode; any other mode leaves
        /// none checked.
        /// </summary>
        protected void SetMenuChecked(BasicShapeEditMode editMode) {
            itemMove.IsChecked = false;
            itemAdd.IsChecked = false;
            itemDelete.IsChecked = false;

            if ( editMode == BasicShapeEditMode.Move ) {
                itemMove.IsChecked = true;
            }
            if (editMode == BasicShapeEditMode.Add) {
                itemAdd.IsChecked = true;
            }
            if (editMode == BasicShapeEditMode.Delete) {
                itemDelete.IsChecked = true;
            }
        }

        /// <summary>
        /// Replacing the designer's mouse strategy with the default one ends point editing.
        /// </summary>
        protected void Click_ExitEditPoint(object sender, RoutedEventArgs args) {
            IDesignerSurface designerSurface = DesignerManager.Instance.GetDesigner(element);
            designerSurface.EventHandler = new DefaultMouseEventStrategy();
        }


        abstract protected void Click_EditPointMove(object sender, RoutedEventArgs args);
        abstract protected void Click_EditPointAdd(object sender, RoutedEventArgs args);
        abstract protected void Click_EditPointDelete(object sender, RoutedEventArgs args);
    }
}
