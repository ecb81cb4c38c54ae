/*
 * Shows the command sources found under the designer's root canvas as a tree and hosts a default
 * function link property page that edits the selected tree item's source. Loading finds the root
 * canvas, gets its function link control, hooks undo/redo on the designer surface and creates the
 * hosted page, and creating that page fills the tree. The tree is built once into
 * listSourceCommand; later refreshes keep the existing items and only swap in fresh source objects
 * by position, so the filtered sources must line up with the items already built. Sources whose
 * type carries a command source path attribute get a controller attached, and the controller's
 * cloned command source value becomes child items, sorted by a position path when it is a
 * collection. A change reported by the hosted page goes back through the changed source's
 * controller and then refreshes the tree, and unloading detaches the controllers and empties the
 * tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Markup;

using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Events;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Pages
{
    /// <summary>
    /// FunctionLink Central Config pages CommandSourceCentralConfigFunction component
    /// </summary>
    public partial class CommandSourceCentralConfigFunction : FunctionLinkCommandSourcePropertyPage, IPropertyPageUpdate
    {
        /// <summary>
        /// Controllers and their command sources.
        /// </summary>
        IDictionary<CommandSourceCentralConfigFunctionController, object> controllerTable = new Dictionary<CommandSourceCentralConfigFunctionController, object>();

        /// <summary>
        /// The hosted default page, created on load. Its CommandInformationChanged event drives
        /// controller updates, and its Component follows the tree selection.
        /// </summary>
        private FunctionLinkCommandSourceDefaultPropertyPage functionLinkPage;
        /// <summary>
        /// The designer root reached from Component. GetCommandSource starts from it, and the
        /// function link control is looked up from it.
        /// </summary>
        private DependencyObject rootCanvas;
        /// <summary>
        /// Top-level tree items, bound as the tree's ItemsSource. While it is empty,
        /// UpdateDataTable builds the tree; otherwise it reuses these items and only replaces their
        /// sources. It is created on load and cleared on unload.
        /// </summary>
        private List<Object> listSourceCommand;
        /// <summary>
        /// Static, so it is shared by all instances of this page. While it is true, further
        /// CommandInformationChanged events are ignored, so an event raised during a controller
        /// update cannot start a nested update.
        /// </summary>
        private static bool saving = false;
        /// <summary>
        /// Position property path read by CompareObjectPosition, which receives no path argument.
        /// It must hold the current attribute's path immediately before each GetSortedArray call.
        /// </summary>
        string positionPath;

        /// <summary>
        /// Initializes a new instance of the CommandSourceCentralConfigFunction class.
        /// Constructor
        /// </summary>
        public CommandSourceCentralConfigFunction()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Get Category Name
        /// </summary>
        public override string CategoryName
        {
            get
            {
                return Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties.Resources.CentralConfigName;
            }
        }

        /// <summary>
        /// Called when selected item changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event info.
        /// </param>
        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Any selection change runs the full refresh, which also passes the newly selected
            // source to the hosted page.
            UpdateDataTable();
        }

        /// <summary>
        /// Set default page component
        /// </summary>
        private void SetDefaultPageComponent()
        {
            // Only a source that implements ICommandSource reaches the hosted page; any other
            // source, or no selection, leaves the page with a null component.
            CommandSourceCentralConfigFunctionTreeItem item = treeView.SelectedItem as CommandSourceCentralConfigFunctionTreeItem;
            if (item != null)
            {
                object selectedComponent = null;
                if (item.Source is ICommandSource)
                {
                    selectedComponent = item.Source as ICommandSource;
                }

                if (functionLinkPage != null)
                {
                    functionLinkPage.Component = selectedComponent;
                }

            }
            else
            {
                functionLinkPage.Component = null;
            }
        }

        /// <summary>
        /// Gets the command source.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>a collection command source.</returns>
        private ICollection GetCommandSource(DependencyObject component)
        {
            ICollection collection = null;
            // When the function link control is disposed the result stays null. CreateTreeItems
            // and UpdateTreeItemSources treat null like an empty collection, so no items are built
            // or updated.
            if (!this.functionLinkControl.IsDisposed)
            {
                collection = this.functionLinkControl.GetCommandSources(component);
            }

            return collection;
        }

        /// <summary>
        /// Called when [Loaded] Control Loaded
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The RoutedEventArgs instance containing the event data.</param>
        private void OnLoaded(Object sender, RoutedEventArgs e)
        {
            // The order matters: the function link control is looked up from the root canvas, the
            // undo/redo hooks need that control, and creating the page fills the tree from that
            // control's command sources.
            this.FindGraphicPageRootCanvas();
            this.functionLinkControl = FunctionLinkControl.GetFunctionLink(this.rootCanvas) as FunctionLinkControl;
            this.SubscribeToUndoRedoEvents();
            this.CreateDefaultFunctionLinkPage();
        }

        /// <summary>
        /// Invoked when a redo or undo operation begins.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The EventArgs instance containing the event data.</param>
        private void OnUndoRedoStarted(object sender, EventArgs args)
        {
            if (this.functionLinkPage != null)
            {
                // The flag is set at once and cleared by a Background priority dispatcher call, so
                // it stays true while the undo or redo runs and while the higher-priority work it
                // queues is processed.
                this.functionLinkPage.SetUndoRedoExecuting(true);
                this.Dispatcher.BeginInvoke(new Action(() => this.functionLinkPage.SetUndoRedoExecuting(false)), System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Called when [unloaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnUnloaded(Object sender, RoutedEventArgs e)
        {
            this.UnSubscribeToUndoRedoEvents();
            // Each table value is the source the controller was attached to. Setting that source's
            // controller to null undoes the link made in BuildTheTreeView, so GetController no
            // longer finds it.
            foreach (CommandSourceCentralConfigFunctionController controller in this.controllerTable.Keys)
            {
                CommandSourceCentralConfigFunctionController.SetController(this.controllerTable[controller] as DependencyObject, null);
            }

            this.controllerTable.Clear();
            // The tree is unbound before its items are emptied.
            this.treeViewComponent.ItemsSource = null;
            if (this.listSourceCommand != null)
            {
                // Once the list is cleared it is empty again, so a later UpdateDataTable call
                // builds the tree anew.
                foreach (Object obj in this.listSourceCommand)
                {
                    this.ClearTreeItems(obj);
                }
                this.listSourceCommand.Clear();
            }
        }

        /// <summary>
        /// Clears the tree items.
        /// </summary>
        /// <param name="source">The source.</param>
        private void ClearTreeItems(Object source)
        {
            CommandSourceCentralConfigFunctionTreeItem item = source as CommandSourceCentralConfigFunctionTreeItem;
            // Depth first: children are emptied before this item clears its own children and
            // source, so no item in the tree keeps a source.
            if (item.Children != null && item.Children.Count > 0)
            {
                foreach (Object child in item.Children)
                {
                    this.ClearTreeItems(child);
                }
            }

            item.Children.Clear();
            item.Source = null;
        }

        /// <summary>
        /// Subscribes to undo and redo events.
        /// </summary>
        private void SubscribeToUndoRedoEvents()
        {
            if (this.functionLinkControl != null)
            {
                if (DesignerManager.Instance.HasDesigner(this.functionLinkControl))
                {
                    IDesignerSurface designerSurface = DesignerManager.Instance.GetDesigner(this.functionLinkControl);
                    // The page is told about undo and redo only when a designer surface exists for
                    // the function link control.
                    designerSurface.CommandInvoker.UndoRedoStarted += new UndoRedoEventHandler(this.OnUndoRedoStarted);
                }
            }
        }

        /// <summary>
        /// Unsubscribes to undo and redo events.
        /// </summary>
        private void UnSubscribeToUndoRedoEvents()
        {
            if (this.functionLinkControl != null)
            {
                if (DesignerManager.Instance.HasDesigner(this.functionLinkControl))
                {
                    IDesignerSurface designerSurface = DesignerManager.Instance.GetDesigner(this.functionLinkControl);
                    // Removal works with a new delegate instance because delegates are equal when
                    // their target and method match.
                    designerSurface.CommandInvoker.UndoRedoStarted -= new UndoRedoEventHandler(this.OnUndoRedoStarted);
                }
            }
        }

        /// <summary>
        /// Finds the graphic page root canvas.
        /// </summary>
        private void FindGraphicPageRootCanvas()
        {
            // A Panel component is the root itself. Otherwise the walk climbs visual parents until
            // DesignerHelper.IsRoot accepts one; if none does, rootCanvas ends as null.
            if (this.Component is Panel)
            {
                this.rootCanvas = this.Component as DependencyObject;
            }
            else
            {
                this.rootCanvas = VisualTreeHelper.GetParent(this.Component as DependencyObject);
                while (this.rootCanvas != null && !DesignerHelper.IsRoot(this.rootCanvas))
                {
                    this.rootCanvas = VisualTreeHelper.GetParent(this.rootCanvas);
                }
            }
        }

        /// <summary>
        /// Creates the default function link page.
        /// </summary>
        private void CreateDefaultFunctionLinkPage()
        {
            this.functionLinkPage = new FunctionLinkCommandSourceDefaultPropertyPage();
            // The handler is attached before the first fill, so the page reports edits as soon as
            // it is shown.
            this.functionLinkPage.CommandInformationChanged += new FunctionLinkSavedEventHandler(OnCommandInformationChanged);
            // The list starts empty, so the UpdateDataTable call below takes the CreateTreeItems
            // branch.
            listSourceCommand = new List<Object>();
            functionLinkPage.Component = null;
            UpdateDataTable();
            functionLinkPage.ConditionVisibility = Visibility.Visible;

            // The page is shown inside a Frame with its navigation bar hidden.
            var frame = new Frame();
            frame.Content = functionLinkPage;
            frame.NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden;
            this.presenter.Content = frame;
        }

        /// <summary>
        /// Called when [command information changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The FunctionLinkSavedEventArgs instance containing the event data.</param>
        private void OnCommandInformationChanged(object sender, FunctionLinkSavedEventArgs e)
        {
            // The controller is read from the source named in the event; a source without an
            // attached controller is ignored.
            CommandSourceCentralConfigFunctionController controller = CommandSourceCentralConfigFunctionController.GetController(e.Source as DependencyObject);
            if (controller != null && !CommandSourceCentralConfigFunction.saving)
            {
                CommandSourceCentralConfigFunction.saving = true;
                // The controller updates the command source first, then the refresh hands the
                // updated clone values to the existing tree items.
                controller.UpdateCommandSource();
                UpdateDataTable();
                CommandSourceCentralConfigFunction.saving = false;
            }
        }

        /// <summary>
        /// Updates the data table.
        /// </summary>
        private void UpdateDataTable()
        {
            // The first call builds the items; later calls keep them and replace their sources, so
            // the tree's items stay the same objects.
            if (this.listSourceCommand.Count == 0)
            {
                CreateTreeItems();
            }
            else
            {
                UpdateTreeItemSources();
            }

            // The hosted page gets the selected source before the list is bound to the tree.
            SetDefaultPageComponent();
            treeViewComponent.ItemsSource = this.listSourceCommand;
        }

        /// <summary>
        /// Creates tree items.
        /// </summary>
        private void CreateTreeItems()
        {
            ICollection colCommandSource = GetCommandSource(rootCanvas);
            if (colCommandSource != null && colCommandSource.Count > 0)
            {
                foreach (object source in colCommandSource)
                {
                    // Suppressed types, graphic file command sources, graphic file source
                    // collections and panels are skipped. UpdateTreeItemSources uses the same
                    // filter, and the two filters must match for its index pairing to hold.
                    if (this.IsFoundSuppressFunctionLinkTab(source) == false &&
                    !(source is GraphicFileCommandSource) &&
                    !(source is Panel) &&
                    !(source is GraphicFileCommandSourceCollection))
                    {
                        // The name starts as the type name and is replaced by ComponentProperties'
                        // name for dependency objects. If that name is empty, GetDisplayName
                        // supplies the ComponentInfo display name or the type name.
                        string name = source.GetType().Name;
                        if (source is DependencyObject)
                        {
                            name = ComponentProperties.GetName(source as DependencyObject);
                        }

                        if (string.IsNullOrEmpty(name))
                        {
                            name = GetDisplayName(source);
                        }

                        listSourceCommand.Add(BuildTheTreeView(source, name));
                    }
                }
            }
        }

        /// <summary>
        /// Gets display name of the specified component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>Gets display name.</returns>
        private string GetDisplayName(Object component)
        {
            Type type = component.GetType();
            string displayName = type.Name;
            // Passing false looks only at attributes declared on the runtime type itself; when
            // several are found, the first one's DisplayName is used.
            ComponentInfoAttribute[] attrs = type.GetCustomAttributes(typeof(ComponentInfoAttribute), false) as ComponentInfoAttribute[];
            if (attrs.Length > 0)
            {
                displayName = attrs[0].DisplayName;
            }

            return displayName;
        }

        /// <summary>
        /// Updates the tree item sources.
        /// </summary>
        private void UpdateTreeItemSources()
        {
            ICollection colCommandSource = GetCommandSource(rootCanvas);
            if (colCommandSource != null && colCommandSource.Count > 0)
            {
                // The index counts only kept sources, so the n-th kept source replaces the source
                // of the n-th built item. This relies on the filtered sources arriving in the same
                // order and number as when the tree was built.
                int index = 0;
                foreach (Object source in colCommandSource)
                {
                    if (this.IsFoundSuppressFunctionLinkTab(source) == false &&
                        !(source is GraphicFileCommandSource) &&
                        !(source is Panel) &&
                        !(source is GraphicFileCommandSourceCollection))
                    {
                        UpdateTreeItemSource(listSourceCommand[index], source);
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the tree item source.
        /// </summary>
        /// <param name="treeItem">The tree item.</param>
        /// <param name="source">The source.</param>
        private void UpdateTreeItemSource(object treeItem, object source)
        {
            CommandSourceCentralConfigFunctionTreeItem item = treeItem as CommandSourceCentralConfigFunctionTreeItem;
            // The item now points at the fresh source object, which becomes the page component if
            // this item is selected.
            item.Source = source;
            CommandSourcePathAttribute attribute = FunctionLinkHelper.GetCommandSourcePathAttribute(source);
            if (attribute != null)
            {
                CommandSourceCentralConfigFunctionController controller = CommandSourceCentralConfigFunctionController.GetController(source as DependencyObject);
                if (controller != null)
                {
                    // Children are refreshed only when there is an attribute, an attached
                    // controller, a collection clone and a position path. The i-th element of the
                    // sorted array goes to child i, which matches the order BuildTheTreeView
                    // created.
                    positionPath = attribute.PositionPropertyPath;
                    ICollection collection = controller.CommandSourceClone as ICollection;
                    if (collection != null && !string.IsNullOrEmpty(positionPath))
                    {
                        object[] array = this.GetSortedArray(collection);
                        for (int index = 0; index < array.Length; index++)
                        {
                            this.UpdateTreeItemSource(item.Children[index], array[index]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get sorted array.
        /// </summary>
        /// <param name="collection">The collection command source.</param>
        /// <returns>a sorted array</returns>
        private object[] GetSortedArray(ICollection collection)
        {
            // Create sorted array
            object[] array = new object[collection.Count];
            collection.CopyTo(array, 0);
            // The comparer orders by position value, ascending. Array.Sort is not stable, so
            // elements with equal positions can come out in any order.
            Array.Sort(array, this.CompareObjectPosition);
            return array;
        }

        /// <summary>
        /// Compare object position.
        /// </summary>
        /// <param name="left">The left command source.</param>
        /// <param name="right">The right command source.</param>
        /// <returns>an instance containing the result of the comparison.</returns>
        private int CompareObjectPosition(object left, object right)
        {
            int result = 0;
            // Example: positions 3 and 7 give -1, 7 and 3 give 1, and 4 and 4 give 0, so a lower
            // position sorts first.
            int leftpos = FunctionLinkHelper.GetCommandSourcePositionValue(left, positionPath);
            int rightpos = FunctionLinkHelper.GetCommandSourcePositionValue(right, positionPath);
            if (leftpos == rightpos)
            {
                result = 0;
            }
            else if (leftpos < rightpos)
            {
                result = -1;
            }
            else
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Builds the tree view.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="name">The name.</param>
        /// <returns>CommandSourceCentralConfigFunctionTreeItem object.</returns>
        private CommandSourceCentralConfigFunctionTreeItem BuildTheTreeView(object source, string name)
        {
            CommandSourceCentralConfigFunctionTreeItem item = new CommandSourceCentralConfigFunctionTreeItem(source, name);
            CommandSourcePathAttribute attribute = FunctionLinkHelper.GetCommandSourcePathAttribute(source);
            if (attribute != null)
            {
                // Each build creates a new controller and attaches it to the source, so
                // GetController can find it later. The table keeps the pair so the page can detach
                // it on unload.
                CommandSourceCentralConfigFunctionController controller = new CommandSourceCentralConfigFunctionController(source as DependencyObject);
                CommandSourceCentralConfigFunctionController.SetController(source as DependencyObject, controller);
                if (!controllerTable.ContainsKey(controller))
                {
                    controllerTable.Add(controller, source);
                }

                // A collection value gives one child per element, sorted by position, but only
                // when the attribute names a position path. Any other value that is set becomes a
                // single child.
                object cloneValue = controller.CommandSourceClone;
                if (cloneValue is System.Collections.ICollection)
                {
                    if (!string.IsNullOrEmpty(attribute.PositionPropertyPath))
                    {
                        positionPath = attribute.PositionPropertyPath;
                        ICollection collection = controller.CommandSourceClone as ICollection;
                        foreach (object obj in this.GetSortedArray(collection))
                        {
                            // A child's label is its display name followed by its position; for
                            // example, display name Item and position 2 give "Item 2".
                            int value = FunctionLinkHelper.GetCommandSourcePositionValue(obj, positionPath);
                            string displayName = string.Format("{0} {1}", GetDisplayName(obj), value);
                            item.Children.Add(BuildTheTreeView(obj, displayName));
                        }
                    }
                }
                else if (cloneValue != null)
                {
                    string result = cloneValue.GetType().Name;
                    if (cloneValue is DependencyObject)
                    {
                        result = ComponentProperties.GetName(cloneValue as DependencyObject);
                    }

                    if (string.IsNullOrEmpty(result))
                    {
                        result = GetDisplayName(cloneValue);
                    }

                    // The recursion means a child whose type has its own path attribute gets its
                    // own controller and subtree.
                    item.Children.Add(BuildTheTreeView(cloneValue, result));
                }

            }

            return item;
        }

        /// <summary>
        /// Determines whether [is found suppress function link tab] [the specified component].
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>
        ///     <c>true</c> if [is found suppress function link tab] [the specified component]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsFoundSuppressFunctionLinkTab(object component)
        {
            Type type = component.GetType();
            // Passing false counts only attributes declared directly on the component's runtime
            // type, not those declared on its base types.
            bool result = type.GetCustomAttributes(typeof(SuppressFunctionLinkPropertyPageAttribute), false).Length > 0;
            return result;
        }

        /// <summary>
        /// Updates property page.
        /// </summary>
        public void Update()
        {
            if (this.functionLinkPage != null)
            {
                // Pushes the hosted page's unsaved edits; before load there is no page and this
                // does nothing.
                this.functionLinkPage.SavePendingChanges();
            }
        }
    }
}
