namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Pages
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Navigation;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
    using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Attributes;
    using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;
    using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;
    using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Attributes;
    using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Events;
    using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Services;
    using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;
    using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

    /// <summary>
    /// CommandSourcePositionCollectionPropertyPage class.
    /// </summary>
    public partial class CommandSourcePositionCollectionPropertyPage :
        FunctionLinkCommandSourcePropertyPage, IPropertyPageUpdate
    {
        #region FIELD
        /// <summary>
        /// The data table header for Number column.
        /// </summary>
        private const string NumberDataTableColumnHeader = "Number";

        /// <summary>
        /// The data table header for Function column.
        /// </summary>
        private const string FunctionDataTableColumnHeader = "Function";

        /// <summary>
        /// The data table header for Label column.
        /// </summary>
        private const string LabelDataTableColumnHeader = "Label";

        /// <summary>
        /// The data table header for IsEnabled column.
        /// </summary>
        private const string IsEnabledDataTableColumnHeader = "IsEnabled";
        
        /// <summary>
        /// FunctionLinkControl Default Page.
        /// </summary>
        private FunctionLinkCommandSourceDefaultPropertyPage functionLinkPage;

        /// <summary>
        /// Indicate that save operation is in progress.
        /// </summary>
        private static bool saving = false;

        /// <summary>
        /// Indicate that replace is happening.
        /// </summary>
        private static bool replacing = false;
        
        /// <summary>
        /// Dependency property register.
        /// </summary>
        internal static readonly DependencyProperty CollectionTargetProperty =
            DependencyProperty.Register(
            "CollectionTarget",
            typeof(ICollection),
            typeof(CommandSourcePositionCollectionPropertyPage),
            new FrameworkPropertyMetadata(null, OnCollectionTargetChanged));

        /// <summary>
        /// The datatable of the FunctionLink.
        /// </summary>
        private DataTable functionLinkTable = new DataTable();
        
        /// <summary>
        /// Previous index for number list.
        /// </summary>
        private int previousIndex = -1;

        /// <summary>
        /// Current selected index for number list.
        /// </summary>
        private int currentIndex = -1;

        /// <summary>
        /// The Collection.
        /// </summary>
        private ICollection collection;

        /// <summary>
        /// The Array of CommandSource.
        /// </summary>
        private ICommandSource[] arrayCommandSource;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Initializes a new instance of the CommandSourcePositionCollectionPropertyPage class.
        /// </summary>
        public CommandSourcePositionCollectionPropertyPage()
        {
            this.InitializeComponent();
        }
        #endregion
        
        #region PROPERTY
        /// <summary>
        /// Gets or sets a value indicating whether get or set the collection.
        /// </summary>
        internal ICollection CollectionTarget
        {
            get
            {
                return (ICollection)this.GetValue(CollectionTargetProperty);
            }

            set
            {
                this.SetValue(CollectionTargetProperty, value);
            }
        }
        #endregion

        #region EVENT HANDLER
        /// <summary>
        /// Called when collection property is changed.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event argument.</param>
        private static void OnCollectionTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CommandSourcePositionCollectionPropertyPage page = d as CommandSourcePositionCollectionPropertyPage;

            // Changes arriving while the page is not loaded are ignored here.
            if (page.IsLoaded)
            {
                // UpdateCollection must run first, because the table is filled from the working
                // collection and slot array that it builds.
                page.UpdateCollection();
                page.UpdateDataTable();
            }
        }
        #endregion

        #region EVENT HANDLER

        /// <summary>
        /// Occurs when loaded.
        /// </summary>
        /// <param name="sender">source of event.</param>
        /// <param name="e">The event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.functionLinkPage = new FunctionLinkCommandSourceDefaultPropertyPage();

            Frame frame = new Frame();
            frame.Content = this.functionLinkPage;
            // Hidden, so the embedded page shows no navigation bar.
            frame.NavigationUIVisibility = NavigationUIVisibility.Hidden;
            this.presenter.Content = frame;
            this.functionLinkPage.CommandInformationChanged += new FunctionLinkSavedEventHandler(this.OnCommandInformationChanged);

            if (this.Component != null)
            {
                IDesignerSurface designerSurface;
                if (DesignerManager.Instance.HasDesigner(this.Component))
                {
                    designerSurface = DesignerManager.Instance.GetDesigner(this.Component);
                    designerSurface.CommandInvoker.UndoRedoStarted += new UndoRedoEventHandler(this.OnUndoRedoStarted);
                    designerSurface.CommandInvoker.UndoRedoFinished += new UndoRedoEventHandler(this.OnUndoRedoFinished);
                }

                if (this.Component is DependencyObject)
                {
                    FunctionLinkControl functionLink = this.GetFunctionLinkControl(this.Component as DependencyObject);
                    if (functionLink != null)
                    {
                        // These events set the static replacing flag, which blocks write-back for
                        // the duration of a replace.
                        functionLink.ReplaceStarted += new EventHandler(this.OnReplaceStarted);
                        functionLink.ReplaceEnded += new EventHandler(this.OnReplaceEnded);
                    }
                }

                Binding bind = new Binding();
               
                bind.Path = new PropertyPath(this.GetPropertyPath(this.Component));
                bind.Source = this.Component;
                // Binding the component's collection property here means later changes reach
                // OnCollectionTargetChanged and rebuild the working collection and the table.
                this.SetBinding(CollectionTargetProperty, bind);
            }
        }

        /// <summary>
        /// Update the collection.
        /// </summary>
        private void UpdateCollection()
        {
            ICollection commandSource = this.GetCommandSource(this.Component as DependencyObject);
            CommandSourcePathAttribute attribute = FunctionLinkHelper.GetCommandSourcePathAttribute(Component);
            if (commandSource != null)
            {
                foreach (object obj in commandSource)
                {
                    this.UpdateDefaultAttachedProperties(obj);
                }

                if (commandSource is ICloneable)
                {
                    // The page edits the result of Clone rather than the collection read from the
                    // component. This working collection is what the embedded page changes and
                    // what UpdateAttachedCollection writes back.
                    collection = (commandSource as ICloneable).Clone() as ICollection;

                    arrayCommandSource = new ICommandSource[FunctionLinkHelper.GetCommandSourceMaxSizeValue(this.Component)];

                    // put the collection item to the correct position in the array
                    foreach (object item in collection)
                    {
                        int position = FunctionLinkHelper.GetCommandSourcePositionValue(item, attribute.PositionPropertyPath);
                        // Positions are 1-based, so position 1 goes to slot 0. With a maximum size
                        // of 12, position 12 lands in slot 11. Positions outside 1 to the maximum
                        // size get no slot.
                        if (position > 0 && position <= arrayCommandSource.Length)
                        {
                            arrayCommandSource[position - 1] = item as ICommandSource;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To get the PropertyPath.
        /// </summary>
        /// <param name="component">Attached Button.</param>
        /// <returns>The Property path.</returns>
        private DependencyProperty GetPropertyPath(object component)
        {
            CommandSourcePathAttribute attribute = FunctionLinkHelper.GetCommandSourcePathAttribute(component);

            // handle explicit registered attached property
            DependencyProperty propertyPath = null;
            // Only a plain name is resolved, as a public static field named after it plus
            // "Property", so "X" looks up "XProperty". A dotted path, or a missing field, gives
            // null.
            if (attribute.CommandSourcePropertyPath.IndexOf('.') <= -1)
            {
                Type attachedObject = component.GetType();
                System.Reflection.FieldInfo field = attachedObject.GetField(
                    attribute.CommandSourcePropertyPath + "Property");
                if (field != null)
                {
                    // The field is static, so the instance argument is ignored.
                    propertyPath = field.GetValue(component) as DependencyProperty;
                }
            }

            return propertyPath;
        }

        /// <summary>
        /// Occurs when replace has started.
        /// </summary>
        /// <param name="sender">Source of this event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnReplaceStarted(object sender, EventArgs e)
        {
            replacing = true;
        }

        /// <summary>
        /// Occurs when replace has ended.
        /// </summary>
        /// <param name="sender">Source of this event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnReplaceEnded(object sender, EventArgs e)
        {
            replacing = false;
        }

        /// <summary>
        /// Occurs when unloaded.
        /// </summary>
        /// <param name="sender">source of event.</param>
        /// <param name="e">The event data.</param>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.functionLinkPage != null)
            {
                this.functionLinkPage.Component = null;
            }

            if (this.Component != null)
            {
                if (DesignerManager.Instance.HasDesigner(this.Component))
                {
                    IDesignerSurface designerSurface = DesignerManager.Instance.GetDesigner(this.Component);
                    // A new delegate for the same instance and method compares equal to the one
                    // added, so this removes the subscription made in OnLoaded.
                    designerSurface.CommandInvoker.UndoRedoStarted -= new UndoRedoEventHandler(this.OnUndoRedoStarted);
                    designerSurface.CommandInvoker.UndoRedoFinished -= new UndoRedoEventHandler(this.OnUndoRedoFinished);
                }

                if (this.Component is DependencyObject)
                {
                    FunctionLinkControl functionLink = this.GetFunctionLinkControl(this.Component as DependencyObject);
                    if (functionLink != null)
                    {
                        functionLink.ReplaceStarted -= new EventHandler(this.OnReplaceStarted);
                        functionLink.ReplaceEnded -= new EventHandler(this.OnReplaceEnded);
                    }

                    BindingOperations.ClearBinding(this, CollectionTargetProperty);
                }
            }

            // The columns are removed too. UpdateDataTable recreates them, and the empty table
            // then makes FillTheTable run again.
            this.presenter.Content = null;
            this.functionLinkTable.Clear();
            this.functionLinkTable.Columns.Clear();
            this.functionLinkTable.Rows.Clear();
        }

        /// <summary>
        /// Occurs when undo/redo has started.
        /// </summary>
        /// <param name="sender">source of event.</param>
        /// <param name="args">The event data.</param>
        private void OnUndoRedoStarted(object sender, EventArgs args)
        {
            this.undoredoExecuting = true;
        }

        /// <summary>
        /// Occurs when undo/redo has finished.
        /// </summary>
        /// <param name="sender">source of event.</param>
        /// <param name="args">The event data.</param>
        private void OnUndoRedoFinished(object sender, EventArgs args)
        {
            this.undoredoExecuting = false;
        }

        /// <summary>
        /// To Get the functionLinkControl.
        /// </summary>
        /// <param name="component">Attached Button.</param>
        /// <returns>The function LinkControl.</returns>
        private FunctionLinkControl GetFunctionLinkControl(DependencyObject component)
        {
            // The first control found is cached. Later calls return it whatever component is
            // passed, including the command sources passed by GetFunctionString.
            if (this.functionLinkControl == null && this.Component != null)
            {
                this.functionLinkControl = FunctionLinkControl.GetFunctionLink(component) 
                    as FunctionLinkControl;
            }

            return this.functionLinkControl;
        }

        /// <summary>
        /// Occurs when ApplyTemplate.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The list's ItemsSource is bound to its DataContext, so it shows this table's rows.
            this.listNumber.DataContext = this.functionLinkTable;
        }

        /// <summary>
        /// Occurs when command information is changed.
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">Event argument.</param>
        private void OnCommandInformationChanged(object sender, FunctionLinkSavedEventArgs e)
        {
            // These flags are static, so they are shared by every instance of this page. The
            // write-back is skipped while a save is already running, during undo/redo and during a
            // replace. Edits made in those states are not written to the component.
            if (this.Component != null && !saving && !this.undoredoExecuting && !replacing)
            {
                // Set around the write-back so a change notification raised during it does not
                // start a second, nested write-back.
                saving = true;
                this.UpdateAttachedCollection(collection);
                saving = false;
            }
        }

        /// <summary>
        /// Updates the collection.
        /// </summary>
        /// <param name="newCollection">The new collection for update.</param>
        private void UpdateAttachedCollection(ICollection newCollection)
        {
            ITransaction transaction = null;
            IDesignerSurface designerSurface;
            if (DesignerManager.Instance.HasDesigner(this.Component))
            {
                designerSurface = DesignerManager.Instance.GetDesigner(this.Component);
                // A transaction is created only when none is open. Otherwise the change joins the
                // outer transaction and is left for that owner to commit or cancel.
                if (!designerSurface.TransactionManager.InTransaction)
                {
                    transaction = designerSurface.TransactionManager.CreateTransaction("Updating softkey PushButton collection");
                }
            }

            CommandSourcePathAttribute attribute = FunctionLinkHelper.GetCommandSourcePathAttribute(this.Component);
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this.Component);
            PropertyDescriptor element = pdc.Find(attribute.CommandSourcePropertyPath, false);
            // For a read-only property nothing is written, the failure is only traced, and any
            // transaction created here is cancelled.
            if (!element.IsReadOnly)
            {
                ICollection clone = newCollection;
                if (newCollection is ICloneable)
                {
                    // When the working collection supports ICloneable, the component is given the
                    // Clone result instead of the page's own working collection.
                    clone = (newCollection as ICloneable).Clone() as ICollection;
                }

                element.SetValue(this.Component, clone);

                // update function and GenericName value of changed item
                this.UpdateGenericNames();

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            else
            {
                Logger.Instance.Trace(string.Format("@Cannot set value on {0}, the property is readonly", attribute.CommandSourcePropertyPath));
                if (transaction != null)
                {
                    transaction.Cancel();
                }
            }
        }

        /// <summary>
        /// Updates the GenericNames.
        /// </summary>
        private void UpdateGenericNames()
        {
            ICollection commandSourceCollection = this.GetCommandSource(this.Component as DependencyObject);
            // The first loop registers names from each FunctionLinkControlCommandParameter against
            // the container component. The second loop registers each element's condition
            // expression against that element.
            foreach (object commandSource in commandSourceCollection)
            {
                // process for FunctionLinkControlCommandParameter
                ICommandSource commandSourceWithParameter = commandSource as ICommandSource;
                if (commandSourceWithParameter != null)
                {
                    FunctionLinkControlCommandParameter functionLinkCommandParameter = commandSourceWithParameter.CommandParameter as FunctionLinkControlCommandParameter;
                    IGenericName genericName = this.functionLinkControl.GetGenericNameComponent();
                    if (functionLinkCommandParameter != null && genericName != null && commandSourceWithParameter is UIElement)
                    {
                        GenericNameHelper.RegisterGenericNames(this.functionLinkControl, genericName, this.Component as UIElement, functionLinkCommandParameter.FunctionAndParameter);
                    }
                }
            }

            foreach (object commandSource in commandSourceCollection)
            {
                UIElement element = commandSource as UIElement;
                if (element != null)
                {
                    string condition = FunctionLinkControl.GetFunctionLinkCommandConditionExpression(element);
                    IGenericName genericName = this.functionLinkControl.GetGenericNameComponent();
                    if (genericName != null)
                    {
                        GenericNameHelper.RegisterGenericNames(this.functionLinkControl, genericName, element, condition);
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when selection change.
        /// </summary>
        /// <param name="sender">source of event.</param>
        /// <param name="e">The event data.</param>
        private void OnListNumberSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // previousIndex must be saved before currentIndex is overwritten, so UpdateDataTable
            // can refresh the row being left.
            this.previousIndex = this.currentIndex;
            this.currentIndex = (sender as ListView).SelectedIndex;
            this.UpdateDataTable();
        }

        /// <summary>
        /// Update the function name col.
        /// </summary>
        private void UpdateFunctions()
        {
            CommandSourcePathAttribute attribute = FunctionLinkHelper.GetCommandSourcePathAttribute(this.Component);
            ICollection commandSource = this.GetCommandSource(this.Component as DependencyObject);
            if (commandSource != null)
            {
                foreach (object obj in commandSource)
                {
                    this.UpdateFunction(obj, attribute.PositionPropertyPath);
                }
            }
        }

        /// <summary>
        /// Update the function name col.
        /// </summary>
        /// <param name="component">The component to update.</param>
        /// <param name="positionPath">The path to access the position property.</param>
        private void UpdateFunction(object component, string positionPath)
        {
            ICommandSource commandSource = component as ICommandSource;
            if (commandSource != null && !this.IsFoundSuppressFunctionLinkTab(commandSource))
            {
                int position = FunctionLinkHelper.GetCommandSourcePositionValue(commandSource, positionPath);

                // Rows are added for position 0 and above, but only positions above 0 receive a
                // function text here.
                if (position > 0)
                {
                    foreach (DataRow row in this.functionLinkTable.Rows)
                    {
                        int currrentPosition = -1;
                        // Column 0 holds the position as a string, because the table's columns are
                        // added without a type. The parse sits inside Trace.Assert, which is
                        // compiled only when the TRACE symbol is defined. Without TRACE, both the
                        // call and the parse are dropped and the position stays -1.
                        Trace.Assert(int.TryParse((string)row[0], out currrentPosition));
                        if (currrentPosition == position)
                        {
                            row[1] = this.GetFunctionString(commandSource);
                            // Column indexes follow the order the columns were added: 0 Number, 1
                            // Function, 2 IsEnabled, 3 Label.
                            row[2] = true;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Update component default attached property.
        /// </summary>
        /// <param name="component">Control in element list.</param>
        private void UpdateDefaultAttachedProperties(object component)
        {
            DependencyObject dependencyObject = component as DependencyObject;
            if (dependencyObject != null)
            {
                // Before an item reaches the embedded page, it is tied to this container, the
                // designer surface, design mode and the shared FunctionLinkControl.
                FunctionLinkControl.SetCommandSourceContainer(dependencyObject, this.Component);
                IDesignerSurface designerSurface;
                if (DesignerManager.Instance.HasDesigner(this.Component))
                {
                    designerSurface = DesignerManager.Instance.GetDesigner(this.Component);
                    GraphicFileCommandSource.SetDesignerSurface(dependencyObject, designerSurface);
                }
                
                DesignerProperties.SetIsInDesignMode(dependencyObject, true);
                FunctionLinkControl functionLinkControl = this.GetFunctionLinkControl(this.Component as DependencyObject);
                FunctionLinkControl.SetFunctionLink(dependencyObject, functionLinkControl);
            }
        }

        /// <summary>
        /// Get the selected item in command source collection.
        /// </summary>
        /// <param name="collection">Collection to iterate.</param>
        /// <param name="position">Position of the SelectedItem.</param>
        /// <returns>The ICommandSource found.</returns>
        private ICommandSource GetSelectedCommandSource(ICollection collection, int position)
        {
            ICommandSource commandSource = null;
            CommandSourcePathAttribute attribute = FunctionLinkHelper.GetCommandSourcePathAttribute(this.Component);

            foreach (object child in collection)
            {
                // find the command source at the given position
                if (child is ICommandSource &&
                    FunctionLinkHelper.GetCommandSourcePositionValue(child, attribute.PositionPropertyPath)
                    == position)
                {
                    // The found item gets the same attached defaults as in UpdateCollection before
                    // it is shown in the embedded page.
                    this.UpdateDefaultAttachedProperties(child);

                    commandSource = child as ICommandSource;
                    break;
                }
            }   

            return commandSource;
        }
        
        /// <summary>
        /// Update the table.
        /// </summary>
        private void UpdateDataTable()
        {
            CommandSourcePathAttribute attribute = FunctionLinkHelper.GetCommandSourcePathAttribute(this.Component);
            ICollection collection = this.collection;

            // the columns are cleared on unload, so they have to be recreated
            if (this.functionLinkTable.Columns.Count == 0)
            {
                this.functionLinkTable.Columns.Add(NumberDataTableColumnHeader);
                this.functionLinkTable.Columns.Add(FunctionDataTableColumnHeader);
                this.functionLinkTable.Columns.Add(IsEnabledDataTableColumnHeader);
                this.functionLinkTable.Columns.Add(LabelDataTableColumnHeader);
            }

            // Rows are built only while the table is empty, which happens first after construction
            // and after OnUnloaded. After that, only function texts are refreshed.
            if (this.functionLinkTable.Rows.Count == 0)
            {
                this.FillTheTable(attribute, collection);
            }

            // The list is disabled while there are no rows to choose from.
            this.listNumber.IsEnabled = this.functionLinkTable.Rows.Count > 0;

            // if there is an item selected then we need to refresh the function name and the default page
            if (this.listNumber.SelectedIndex > -1)
            {
                // The row just left is refreshed, because its function may have been edited in the
                // embedded page while it was selected. Row indexes match list indexes, since the
                // list is bound to this table.
                if (this.previousIndex != -1)
                {
                    int position = -1;
                    Trace.Assert(int.TryParse((string)this.functionLinkTable.Rows[this.previousIndex][0], out position));
                    string functionName = string.Empty;
                    // The slot index is position - 1, matching how UpdateCollection filled the
                    // array.
                    if (position > 0 && position <= this.arrayCommandSource.Length && this.arrayCommandSource[position - 1] != null && !string.IsNullOrEmpty(this.arrayCommandSource[position - 1].ToString()))
                    {
                        functionName = this.GetFunctionString(this.arrayCommandSource[position - 1]).ToString();
                    }

                    this.functionLinkTable.Rows[this.previousIndex][1] = functionName;
                }

                this.UpdateDefaultPageDisplay();
            }
        }

        /// <summary>
        /// Fill the functionLinkTable with the collection.
        /// </summary>
        /// <param name="attribute">Identifies the command source path.</param>
        /// <param name="commandSource">The collection of command source.</param>
        private void FillTheTable(CommandSourcePathAttribute attribute, ICollection commandSource)
        {
            if (commandSource != null)
            {
                DataTable tableFiller = new DataTable();
                tableFiller.Columns.Add(NumberDataTableColumnHeader);
                tableFiller.Columns.Add(FunctionDataTableColumnHeader);
                tableFiller.Columns.Add(IsEnabledDataTableColumnHeader);
                tableFiller.Columns.Add(LabelDataTableColumnHeader);
                foreach (object childA in commandSource)
                {
                    ICommandSource commandSourceA = childA as ICommandSource;
                    if (commandSourceA != null && !this.IsFoundSuppressFunctionLinkTab(commandSourceA))
                    {
                        int position = FunctionLinkHelper.GetCommandSourcePositionValue(
                            childA, attribute.PositionPropertyPath);
                        string label = FunctionLinkHelper.GetCommandSourceLabelValue(
                                childA, attribute.LabelPropertyPath);
                        if (position > -1)
                        {
                           // Values follow the column order: position, an empty function,
                           // IsEnabled false, then the label.
                           tableFiller.Rows.Add(position, string.Empty, false, label);
                        }
                    }
                }

                List<DataRow> rowList = new List<DataRow>();
                foreach (DataRow row in tableFiller.Rows)
                {
                    rowList.Add(row);
                }

                DataRow[] dataRowArray = new DataRow[rowList.Count];
                rowList.CopyTo(dataRowArray, 0);
                // Positions are stored as strings, so sorting must parse them. As text "10" would
                // sort before "2"; parsed, 2 comes before 10. Array.Sort is not stable, so rows
                // with equal positions keep no set order.
                Array.Sort(dataRowArray, CompareDataRowPosition);

                foreach (DataRow row in dataRowArray)
                {
                    // A DataRow can belong to only one table, so its values are copied through
                    // ItemArray instead of adding the row itself.
                    this.functionLinkTable.Rows.Add(row.ItemArray);
                }
            }

            // this is done after adding the rows, UpdateFunction requires the rows to exist
            if (commandSource != null)
            {
                foreach (object childA in commandSource)
                {
                    ICommandSource commandSourceA = childA as ICommandSource;
                    if (commandSourceA != null && !this.IsFoundSuppressFunctionLinkTab(commandSourceA))
                    {
                        int position = FunctionLinkHelper.GetCommandSourcePositionValue(
                                childA, attribute.PositionPropertyPath);
                        if (position > -1)
                        {
                            this.UpdateFunction(childA, attribute.PositionPropertyPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compare two DataRow Position.
        /// </summary>
        /// <param name="left">Left data row.</param>
        /// <param name="right">Right data row.</param>
        /// <returns>0, if left and right is same: 1, if left greater than right, else -1. </returns>
        private static int CompareDataRowPosition(DataRow left, DataRow right)
        {
            int comparedPosition = 0;

            int leftPosition = 0;
            int rightPosition = 0;

            Trace.Assert(int.TryParse((string)left.ItemArray[0], out leftPosition));
            Trace.Assert(int.TryParse((string)right.ItemArray[0], out rightPosition));

            if (leftPosition == rightPosition)
            {
                comparedPosition = 0;
            }
            else if (leftPosition < rightPosition)
            {
                comparedPosition = -1;
            }
            else
            {
                comparedPosition = 1;
            }

            return comparedPosition;
        }

        /// <summary>
        /// Update the default page display.
        /// </summary>
        private void UpdateDefaultPageDisplay()
        {
            int index = this.listNumber.SelectedIndex;
            if (index > -1)
            {
                int position = -1;
                Trace.Assert(int.TryParse((string)this.functionLinkTable.Rows[index][0], out position));
          
                // The item is looked up in the working collection by the selected row's position,
                // so the embedded page edits the working copy.
                this.functionLinkPage.Component = this.GetSelectedCommandSource(this.collection, position);
            }
            else
            {
                // With no selection, the embedded page is given no component.
                this.functionLinkPage.Component = null;
            }
        }
       
        /// <summary>
        /// Check if the suppress FunctionLink attribute exists.
        /// </summary>
        /// <param name="component">The component to check for suppression of the tab.</param>
        /// <returns>true if the function link tab is suppressed, otherwise false.</returns>
        private bool IsFoundSuppressFunctionLinkTab(object component)
        {
            Type objectType = component.GetType();
            // With inherit false, the attribute is found only when it is declared on the item's
            // own type, not on a base class.
            bool found = objectType.GetCustomAttributes(typeof(SuppressFunctionLinkPropertyPageAttribute), false).Length > 0;
            return found;
        }

        /// <summary>
        /// Get CommandSource.
        /// </summary>
        /// <param name="component">The Component to get the command source.</param>
        /// <returns>The command source collection.</returns>
        private ICollection GetCommandSource(DependencyObject component)
        {
            FunctionLinkControl functionLinkControl = this.GetFunctionLinkControl(component);
            ICollection collection = null;

            // A disposed control yields null, and callers then get no collection.
            if (!functionLinkControl.IsDisposed)
            {
                ICollection commandSource = functionLinkControl.GetCommandSources(component);
                IEnumerator enumerator = commandSource.GetEnumerator();
                // Only the first entry returned by GetCommandSources is used, and it is expected
                // to be the collection itself. If that entry is not an ICollection, the result is
                // null.
                Trace.Assert(enumerator.MoveNext());
                collection = enumerator.Current as ICollection;
            }

            return collection;
        }

        /// <summary>
        /// Get Function String.
        /// </summary>
        /// <param name="source">The function link control command parameter to process.</param>
        /// <returns>The function string found.</returns>
        private object GetFunctionString(ICommandSource source)
        {
            FunctionLinkControl functionLinkControl = this.GetFunctionLinkControl(source as DependencyObject);

            string retVal = string.Empty;
            if (null != functionLinkControl && !functionLinkControl.IsDisposed)
            {
                FunctionLinkControlCommandParameter parameterValue = source.CommandParameter as FunctionLinkControlCommandParameter;

                if (parameterValue != null && !string.IsNullOrEmpty(parameterValue.Provider))
                {
                    IFunctionDesignProvider designProvider = functionLinkControl.GetFunctionUI(parameterValue.Provider);
                    if (designProvider != null)
                    {
                        // The design provider is loaded with this source's function and parameter
                        // to compute its display text. Its previous string is saved here and
                        // restored afterwards, so its own state is left as it was.
                        string backupString = designProvider.GetFunctionAndParameterString();
                        designProvider.SetFunctionAndParameterString(parameterValue.FunctionAndParameter);
                        retVal = designProvider.GetFunctionString();
                        designProvider.SetFunctionAndParameterString(backupString);
                    }
                }
            }

            return retVal;
        }
        #endregion

        #region IPropertyPageUpdate Members
        /// <summary>
        /// Update the functionLinkControlPage.
        /// </summary>
        public void Update()
        {
            if (this.functionLinkPage != null)
            {
                // Asks the embedded page to save edits not yet saved. Nothing happens before
                // OnLoaded has created that page.
                this.functionLinkPage.SavePendingChanges();
            }
        }
        #endregion
    }
}
