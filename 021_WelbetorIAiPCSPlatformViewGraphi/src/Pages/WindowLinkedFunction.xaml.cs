/*
 * Property page that lists numbered window-link slots for a canvas, with one row per component and
 * the timing and function text of each slot. Below the list sits an embedded default function-link
 * page for the selected slot. On load it creates a WindowLinkFunctionController and binds
 * CollectionTarget to the canvas's attached collection, so every write-back rebuilds the table.
 * Selecting a row loads a detached copy into the embedded page. Changes raised by that page go to
 * SaveWindowLink, and the clear button deletes the slot. Unload clears the binding and disposes
 * the controller.
 */
using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Navigation;
using System.Windows.Input;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Events;

using Properties = Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Pages
{
    /// <summary>
    /// Interaction logic for WindowLinkedFunction.xaml
    /// </summary>    
    public partial class WindowLinkedFunction : FunctionLinkCommandSourcePropertyPage, IPropertyPageUpdate
    {
        /// <summary>
        /// UpdateDataTable writes timing and function by column index 1 and 2, so the order of
        /// these columns matters.
        /// </summary>
        private const string columnNumber = "Number";
        private const string columnTiming = "Timing";
        private const string columnFunction = "Function";

        /// <summary>
        /// Backs listNumber through DataContext. Row i-1 holds the slot at position i.
        /// </summary>
        DataTable functionLinkTable = new DataTable();

        private System.Windows.Controls.Canvas graphicPage;
        private FunctionLinkCommandSourceDefaultPropertyPage functionLinkPage;
        /// <summary>
        /// Read once in OnLoaded, this sets how many rows the table gets.
        /// </summary>
        private int numberOfComponent = 0;
        private WindowLinkFunctionController controller;
        /// <summary>
        /// Set during a clear, so CommandInformationChanged raised meanwhile does not save the slot
        /// back.
        /// </summary>
        private bool deleting;

        /// <summary>
        /// Target of the binding made in OnLoaded. Each time the canvas gets a new collection, the
        /// change callback rebuilds the table.
        /// </summary>
        internal static readonly DependencyProperty CollectionTargetProperty =
            DependencyProperty.Register("CollectionTarget",
            typeof(GraphicFileCommandSourceCollection),
            typeof(WindowLinkedFunction),
            new FrameworkPropertyMetadata(null, OnCollectionTargetChanged));

        public WindowLinkedFunction()
        {
            this.InitializeComponent();

            // Clear stays disabled until a row with a timing is selected.
            this.clearButton.IsEnabled = false;
        }

        public override string CategoryName
        {
            get { return Common.Properties.Resources.WindowLinkFunctionString; }
        }

        internal GraphicFileCommandSourceCollection CollectionTarget
        {
            get { return (GraphicFileCommandSourceCollection)GetValue(CollectionTargetProperty); }
            set { SetValue(CollectionTargetProperty, value); }
        }


        /// <summary>
        /// Changes before load are ignored, because the controller and graphicPage exist only after
        /// OnLoaded. Setting isTableInit makes UpdateDataTable rebuild the rows instead of only
        /// refreshing the selection.
        /// </summary>
        private static void OnCollectionTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WindowLinkedFunction j = d as WindowLinkedFunction;
            if (j.IsLoaded)
            {
                j.controller.UpdateWindowLinks();
                j.isTableInit = true;
                j.UpdateDataTable();
            }
        }
        /// <summary>
        /// One-shot flag: it is set by a collection change and reset by the rebuild it triggers.
        /// </summary>
        bool isTableInit = false;
        private void ListNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateDataTable();

            if (this.listNumber.SelectedIndex > -1)
            {
                // Column 1 holds the timing, which is empty only for slots without a link.
                this.clearButton.IsEnabled = !string.IsNullOrEmpty((string)functionLinkTable.Rows[this.listNumber.SelectedIndex].ItemArray[1]);
            }
        }

        #region Events
        //When the information of the datas which are used in WindowLinkFunction.xaml was changed, 
        //it will raise this event.
        private void OnCommandInformationChanged(object sender, FunctionLinkSavedEventArgs e)
        {
            // Saves are ignored during a clear, and before load or after unload when the
            // controller is null.
            if (!this.deleting && this.controller != null)
            {
                this.controller.SaveWindowLink(e.Source as GraphicFileCommandSource);
            }
        }

        //when the windowLinkPage are loaded, the collection binding to Collection Target Property
        //the function link control reads the command sources from the window
        //add functionLinkPage into the presenter
        //register the changed event
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The page's component must be a Canvas. The controller needs it for its own
            // FunctionLinkControl and designer lookups.
            this.graphicPage = this.Component as Canvas;
            this.controller = new WindowLinkFunctionController(graphicPage);
            this.listNumber.SelectedIndex = -1;

            this.functionLinkControl = FunctionLinkControl.GetFunctionLink(graphicPage) as FunctionLinkControl;
            this.numberOfComponent = this.functionLinkControl.GetNumberOfComponent();

            Binding binding = new Binding();
            binding.Path = new PropertyPath(GraphicFileCommandSourceCollection.SourceProperty);
            binding.Source = this.graphicPage;
            this.SetBinding(CollectionTargetProperty, binding);

            this.functionLinkPage = new FunctionLinkCommandSourceDefaultPropertyPage();

            Frame frame = new Frame();
            frame.Content = this.functionLinkPage;
            frame.NavigationUIVisibility = NavigationUIVisibility.Hidden;
            this.presenter.Content = frame;

            // No slot is shown until a row is selected.
            this.functionLinkPage.ConditionVisibility = Visibility.Hidden;
            this.functionLinkPage.Component = null;
            this.functionLinkPage.CommandInformationChanged += new FunctionLinkSavedEventHandler(OnCommandInformationChanged);
            this.functionLinkPage.PreviewGotKeyboardFocus += new KeyboardFocusChangedEventHandler(functionLinkPage_PreviewGotKeyboardFocus);
        }

        /// <summary>
        /// A slot whose timing is None gets the Start radio button checked as soon as the page
        /// takes focus, so new links default to Start.
        /// </summary>
        void functionLinkPage_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            FunctionLinkCommandSourceDefaultPropertyPage page = sender as FunctionLinkCommandSourceDefaultPropertyPage;
            if (page.Component is GraphicFileCommandSource && (page.Component as GraphicFileCommandSource).ExecuteTiming.Equals(ExecuteTiming.None))
            {
                page.StartRadioButton.IsChecked = true;
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.functionLinkPage != null)
            {
                this.functionLinkPage.Component = null;
            }
            // The binding is cleared before the controller is disposed, so no further collection
            // change reaches a disposed controller.
            BindingOperations.ClearBinding(this, CollectionTargetProperty);

            if (this.controller != null)
            {
                controller.Dispose();
                controller = null;
            }
        }
        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.listNumber.DataContext = this.functionLinkTable;
        }

        /// <summary>
        /// The selected index is 0-based and positions are 1-based: selecting row 0 deletes
        /// position 1. The table refreshes through the binding once the collection is replaced.
        /// </summary>
        private void OnClearButtonClicked(object sender, RoutedEventArgs args)
        {
            deleting = true;
            this.controller.DeleteWindowLink(this.listNumber.SelectedIndex + 1);
            deleting = false;

            this.clearButton.IsEnabled = false;
        }

        /// <summary>
        /// The rebuild clears columns and rows, adds numberOfComponent blank rows and fills in each
        /// stored link. Each Position must lie between 1 and numberOfComponent: position 2 goes to
        /// row 1. Start shows StartString, and any other timing shows ExitString.
        /// </summary>
        private void UpdateDataTable()
        {
            if (isTableInit)
            {
                this.functionLinkTable.Clear();
                this.functionLinkTable.Columns.Clear();
                this.functionLinkTable.Rows.Clear();
                this.functionLinkTable.Columns.Add(columnNumber);
                this.functionLinkTable.Columns.Add(columnTiming);
                this.functionLinkTable.Columns.Add(columnFunction);

                for (int i = 1; i <= this.numberOfComponent; i++)
                {
                    this.functionLinkTable.Rows.Add(i, string.Empty, string.Empty);
                }

                GraphicFileCommandSourceCollection collection = GraphicFileCommandSourceCollection.GetSource(this.graphicPage);
                foreach (GraphicFileCommandSource source in collection)
                {
                    int position = source.Position;
                    this.functionLinkTable.Rows[position - 1][1] = source.ExecuteTiming == ExecuteTiming.Start ? Common.Properties.Resources.StartString
                                                                    : Common.Properties.Resources.ExitString;
                    this.functionLinkTable.Rows[position - 1][2] = GetFunctionString(source);
                }
                isTableInit = false;
            }
            // Even without a rebuild, the selected slot is reloaded into the embedded page.
            if (this.listNumber.SelectedIndex > -1)
            {
                this.UpdateDefaultPageDisplay();
            }
        }

        private void UpdateDefaultPageDisplay()
        {
            int itemIndex = this.listNumber.SelectedIndex;
            int position = itemIndex + 1;
            
            // A new copy is handed to the page on each call, so unsaved edits on the previous copy
            // are dropped.
            this.functionLinkPage.Component = this.controller.GetCurrentSelectedWindowLink(position);
        }

        // Return target capacity menu of window link 
        private object GetFunctionString(ICommandSource source)
        {
            // Turns the stored function string into display text by loading it into the provider
            // UI for a moment and then restoring that UI's previous string. The result is empty if
            // the parameter has another type, names no provider, or the provider UI is not found.
            string functionString = string.Empty;
            FunctionLinkControlCommandParameter parameter = source.CommandParameter as FunctionLinkControlCommandParameter;
            if (parameter != null)
            {
                if (!string.IsNullOrEmpty(parameter.Provider))
                {
                    IFunctionDesignProvider provider = this.functionLinkControl.GetFunctionUI(parameter.Provider);
                    if (provider != null)
                    {
                        string previousFunction = provider.GetFunctionAndParameterString();
                        provider.SetFunctionAndParameterString(parameter.FunctionAndParameter);

                        functionString = provider.GetFunctionString();
                        provider.SetFunctionAndParameterString(previousFunction);
                    }
                }
            }
            return functionString;
        }

        public void Update()
        {
            if (this.functionLinkPage != null)
            {
                // Flushes edits still pending on the embedded page.
                this.functionLinkPage.SavePendingChanges();
            }
        }

    }
}
