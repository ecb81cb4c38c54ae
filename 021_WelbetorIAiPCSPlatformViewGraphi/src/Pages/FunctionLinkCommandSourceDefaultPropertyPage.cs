using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Events;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.DebuggerProperties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Pages
{
    /// <summary>
    /// Interaction logic for FunctionLinkCommandSourceDefaultPropertyPage.xaml.
    /// 
    /// Meant to be hosted in WPF designer customized component property grid.
    /// </summary>
    public partial class FunctionLinkCommandSourceDefaultPropertyPage : FunctionLinkCommandSourcePropertyPage, ISupportUITypeEditor, IPropertyPageUpdate
    {
        // Provider collection that is registered for the FunctionLinkControl.
        private IList<Provider> sourceProvider;
        // Represents the Default Provider.
        private Provider defaultProvider;
        // Represents the current status of saving the function link information to the control.
        private bool saving = false;
        // Represents the current status of registering the condition.
        private bool registeringCondition;
        // Mapping the providers.
        Dictionary<String, String> mappedProviders = new Dictionary<String, String>();
        // Mapping the function UI providers.
        Dictionary<String, IFunctionDesignProvider> functionUITable = new Dictionary<String, IFunctionDesignProvider>();
        // Whether the Page loaded.
        private bool unloaded = true;
        // The element that raised the last Loaded event of a page.
        public static object refOwner;

        /// <summary>
        /// Saving function link information to control.
        /// </summary>
        private const string savingFunctionLInkString = "Saving function link information to control.";

        /// <summary>
        /// Occurs when commandinformation changed.
        /// </summary>
        internal event FunctionLinkSavedEventHandler CommandInformationChanged;


        #region -- Constructor Methods --

        /// <summary>
        /// Initializes a new instance of the FunctionLinkCommandSourceDefaultPropertyPage class.
        /// </summary>
        public FunctionLinkCommandSourceDefaultPropertyPage()
        {
            this.InitializeComponent();
        }
        #endregion -- Constructor Methods --
        #region ==== DependencyObjects ====

        #region ConditionTargetProperty

        /// <summary>
        /// Gets or sets the ConditionTarget.
        /// </summary>
        public string ConditionTarget
        {
            get { return (string)this.GetValue(ConditionTargetProperty); }
            set { this.SetValue(ConditionTargetProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ConditionTarget"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ConditionTargetProperty
            = DependencyProperty.Register("ConditionTarget", typeof(string),
                     typeof(FunctionLinkCommandSourceDefaultPropertyPage), new FrameworkPropertyMetadata(string.Empty, OnConditionTargetChanged));

        #endregion ConditionTargetProperty CLR Wrapper

        #region CommandParameterTargetProperty

        /// <summary>
        /// Gets or sets the CommandParameterTarget.
        /// </summary>
        internal object CommandParameterTarget
        {
            get { return this.GetValue(CommandParameterTargetProperty); }
            set { this.SetValue(CommandParameterTargetProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="CommandParameterTarget"/> Dependency Property.
        /// </summary>
        internal static readonly DependencyProperty CommandParameterTargetProperty
            = DependencyProperty.Register("CommandParameterTarget", typeof(object),
                     typeof(FunctionLinkCommandSourceDefaultPropertyPage), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnCommandParameterTargetChanged)));

        /// <summary>
        /// Handles the <see cref="CommandParameterTargetProperty"/> change.
        /// </summary>
        private static void OnCommandParameterTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FunctionLinkCommandSourceDefaultPropertyPage control = d as FunctionLinkCommandSourceDefaultPropertyPage;

            control.UpdateUI();
        }

        #endregion CommandParameterTargetProperty CLR Wrapper
        #region ConditionVisibilityProperty

        /// <summary>
        /// Gets or sets the FunctionLinkCommandConditonVisiblity property.
        /// </summary>
        public Visibility ConditionVisibility
        {
            get { return (Visibility)this.GetValue(ConditionVisibilityProperty); }
            set { this.SetValue(ConditionVisibilityProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ConditionVisibility"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ConditionVisibilityProperty
            = DependencyProperty.Register("ConditionVisibility", typeof(Visibility),
                     typeof(FunctionLinkCommandSourceDefaultPropertyPage), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Handles the <see cref="ConditionTarget"/> change.
        /// </summary>
        private static void OnConditionTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FunctionLinkCommandSourceDefaultPropertyPage control = d as FunctionLinkCommandSourceDefaultPropertyPage;

            // RegisterCondition writes the condition to the control, and the ConditionTarget
            // binding then changes. Skipping UpdateUI during that write keeps the text box and the
            // provider UI from being reloaded in the middle of registration.
            if (!control.registeringCondition)
            {
                control.UpdateUI();
            }
        }
        #endregion
        #endregion ==== DependencyObjects ====

        #region ==== EventHandlers ====

        /// <summary>
        /// Raised when selection changed.
        /// </summary>
        private void OnFunctionSourceComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            String selectItemKey = comboBox.SelectedItem as String;
            // Combo items are the display names added in UpdateProviders together with this map,
            // so the selection maps back to a provider name.
            String selectName = mappedProviders[selectItemKey];
            UpdateFunctionUI(selectName);
        }


        /// <summary>
        /// Raised when template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (Component != null)
            {
                this.functionLinkControl = FunctionLinkControl.GetFunctionLink(Component as DependencyObject) as FunctionLinkControl;
            }
        }


        #region Undoredo

        /// <summary>
        /// Undo Reodo start event listener.
        /// </summary>
        private void OnUndoRedoStarted(object sender, EventArgs args)
        {
            // This stays true until the dispatcher has processed the undo or redo. While it is set,
            // SaveCommandInformation and RegisterCommandCondition write nothing, so values replayed
            // by undo or redo do not open new transactions.
            this.undoredoExecuting = true;
            this.Dispatcher.BeginInvoke(new Action(() => this.undoredoExecuting = false), DispatcherPriority.Background);
        }

        #endregion Undoredo

        /// <summary>
        /// Raised when loaded.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.undoredoExecuting = false;
            this.unloaded = false;

            // Static field: it holds the sender of the most recent Loaded across every instance of
            // this page.
            refOwner = sender;

            //Condition should not be set in a Property editor
            if (this.IsPropertyEditor)
                this.ConditionVisibility = Visibility.Collapsed;

            // Subscribe to undoredo events on the control
            SubscribeToUndoRedoEvents();

            // on each loaded clear the command parameter property binding
            BindingOperations.ClearBinding(this, CommandParameterTargetProperty);

            // OnLoaded can run several times, so the parameter binding is cleared first and then
            // rebound to the current Component.
            if (Component != null)
            {
                Binding binding = new Binding();

                binding.Path = GetCommandParameterPropertyPath(Component);
                binding.Source = Component;
                this.SetBinding(FunctionLinkCommandSourceDefaultPropertyPage.CommandParameterTargetProperty, binding);

                binding = new Binding();
                binding.Path = new PropertyPath(FunctionLinkControl.FunctionLinkCommandConditionExpressionProperty);
                binding.Source = Component;
                this.SetBinding(ConditionTargetProperty, binding);
                ICommandSource componentAsCommandSource = Component as ICommandSource;
                // If command parameter is null then only update the UI
                if (componentAsCommandSource == null || componentAsCommandSource.CommandParameter == null)
                {
                    // Binding CommandParameterTarget above already ran UpdateUI through
                    // OnCommandParameterTargetChanged when the parameter was non-null, because the
                    // value differed from the null default. A null parameter raises no change, so
                    // only then is the UI updated here.
                    this.UpdateUI();
                }
            }
            else
            {
                this.UpdateUI();
            }
        }

        /// <summary>
        /// A host page (central configuration, window link, position collection) hands its
        /// selection over once this page is loaded: the function shown so far is kept on the
        /// previous component, and the page is joined to the new one as on Loaded.
        /// </summary>
        protected override void OnComponentChanged(object oldComponent)
        {
            if (!this.unloaded && oldComponent != this.Component)
            {
                if (oldComponent is ICommandSource && !this.saving)
                {
                    this.SaveCommandInformation(oldComponent as ICommandSource);
                }
                this.UnSubscribeToUndoRedoEvents();
                this.OnLoaded(this, null);
            }
        }

        /// <summary>
        /// Subscribe to the undoredo operations on the function link control.
        /// </summary>
        private void SubscribeToUndoRedoEvents()
        {
            if (this.functionLinkControl != null && DesignerManager.Instance.HasDesigner(this.functionLinkControl))
            {
                IDesignerSurface functionlinkDesignerSurface = DesignerManager.Instance.GetDesigner(this.functionLinkControl);

                // Subscribed on every Loaded and removed on Unloaded, so load and unload must stay
                // paired to avoid duplicate handlers.
                functionlinkDesignerSurface.CommandInvoker.UndoRedoStarted += new UndoRedoEventHandler(this.OnUndoRedoStarted);
            }
        }

        /// <summary>
        /// Unsubscribe to the undoredo operations on the function link control.
        /// </summary>
        private void UnSubscribeToUndoRedoEvents()
        {
            if (this.functionLinkControl != null && DesignerManager.Instance.HasDesigner(this.functionLinkControl))
            {
                IDesignerSurface functionlinkDesignerSurface = DesignerManager.Instance.GetDesigner(this.functionLinkControl);

                // A new delegate instance removes the earlier subscription, because delegates
                // compare equal by target and method.
                functionlinkDesignerSurface.CommandInvoker.UndoRedoStarted -= new UndoRedoEventHandler(this.OnUndoRedoStarted);
            }
        }
        /// <summary>
        /// Get CommandParameterProperty PropertyPath related to source command (its class and cp).
        /// source don't neccessarily support the CommandParameterProperty (form other vendor).
        /// </summary>
        /// <returns></returns>
        private PropertyPath GetCommandParameterPropertyPath(object source)
        {
            Type sourceType = source.GetType();
            // FlattenHierarchy finds a public static CommandParameterProperty field declared on a
            // base class of the source. The instance passed to GetValue is ignored for a static
            // field.
            FieldInfo propertyParameterPropertyFieldInfo = sourceType.GetField("CommandParameterProperty",
                                                            BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy | BindingFlags.GetField);
            if (propertyParameterPropertyFieldInfo == null)
            {
                return new PropertyPath("CommandParameter");
            }
            object commandParameterProperty = propertyParameterPropertyFieldInfo.GetValue(source);
            return new PropertyPath(commandParameterProperty);
        }

        /// <summary>
        /// Set the default provider as the selected
        /// </summary>
        private void SetDefaultProviderSelected()
        {
            IFunctionDesignProvider functionDesignProvider = functionLinkControl.GetFunctionUI(defaultProvider.Name);
            if (Component != null && Component is ICommandSource
                && !this.FunctionSourceCombo.Text.Equals(functionDesignProvider.DisplayName))
            {
                // Setting Text selects the matching display name, and the resulting
                // SelectionChanged loads the provider UI. The else branch loads it directly.
                this.FunctionSourceCombo.Text = functionDesignProvider.DisplayName;
            }
            else
            {
                UpdateFunctionUI(defaultProvider.Name);
            }
        }


        /// <summary>
        /// Update UI
        /// </summary>
        protected override void UpdateUI()
        {
            ICommandSource commandSource = this.Component as ICommandSource;

            // Before the template is applied the named parts are not usable, so nothing happens. A
            // later Loaded or binding change runs this again.
            if (this.Template != null)
            {
                //If the commandSource is invalid then disable the page and return
                if (commandSource == null)
                {
                    // A component that is not an ICommandSource cannot carry a function link, so
                    // the whole page is disabled.
                    this.IsEnabled = false;
                    return;
                }
                //Try to get the functionLinkControl if null 
                if (this.functionLinkControl == null && Component != null)
                {
                    this.functionLinkControl = FunctionLinkControl.GetFunctionLink(Component as DependencyObject) as FunctionLinkControl;
                }

                // A disposed control is left alone, and the page keeps its previous enabled state.
                if (this.functionLinkControl != null && !this.functionLinkControl.IsDisposed)
                {
                    IsEnabled = true;
                    UpdateProviders();
                    FunctionLinkControlCommandParameter parameter = commandSource.CommandParameter as FunctionLinkControlCommandParameter;
                    if (parameter != null && !String.IsNullOrEmpty(parameter.Provider))
                    {
                        IFunctionDesignProvider commandSUI = functionLinkControl.GetFunctionUI(parameter.Provider);
                        if (!this.FunctionSourceCombo.Text.Equals(commandSUI.DisplayName))
                        {
                            // Same pattern as in SetDefaultProviderSelected: either the
                            // SelectionChanged raised by the new text loads the UI, or it is
                            // loaded directly.
                            this.FunctionSourceCombo.Text = commandSUI.DisplayName;
                        }
                        else
                        {
                            this.UpdateFunctionUI(parameter.Provider);
                        }
                    }
                    else
                    {
                        this.SetDefaultProviderSelected();
                    }
                    this.UpdateConditionUI();
                    // The Start and Exit buttons are only synchronized for graphic files. For
                    // other sources they are not touched.
                    if (commandSource is GraphicFileCommandSource)
                    {
                        this.UpdateStartExitUI();
                    }
                }
            }
        }

        /// <summary>
        /// Update commandcondition display.
        /// </summary>
        private void UpdateConditionUI()
        {
            String conditionText = FunctionLinkControl.GetFunctionLinkCommandConditionExpression(Component as DependencyObject);
            ConditionTextBox.Text = conditionText;
        }

        /// <summary>
        /// Update start / exit display.
        /// </summary>
        private void UpdateStartExitUI()
        {
            GraphicFileCommandSource commandsource = Component as GraphicFileCommandSource;
            // Any timing other than Start or Exit, such as None, leaves both buttons unchecked.
            if (commandsource.ExecuteTiming == ExecuteTiming.Start)
            {
                StartRadioButton.IsChecked = true;
                EndRadioButton.IsChecked = false;
            }
            else if (commandsource.ExecuteTiming == ExecuteTiming.Exit)
            {
                StartRadioButton.IsChecked = false;
                EndRadioButton.IsChecked = true;
            }
            else
            {
                StartRadioButton.IsChecked = false;
                EndRadioButton.IsChecked = false;
            }
        }

        private void UpdateProviders()
        {
            // sourceProvider doubles as a populate-once flag: the combo items and mappedProviders
            // are filled only on the first call for this page.
            if (sourceProvider == null)
            {
                // Get the Providers ID and Design
                sourceProvider = functionLinkControl.GetProviders();

                //update current providers
                foreach (Provider provider in sourceProvider)
                {
                    IFunctionDesignProvider functionDesignProvider = functionLinkControl.GetFunctionUI(provider.Name);
                    FunctionSourceCombo.Items.Add(functionDesignProvider.DisplayName);
                    // Display names must be unique across providers, because Dictionary.Add throws
                    // on a duplicate key.
                    mappedProviders.Add(functionDesignProvider.DisplayName, provider.Name);
                    if (provider.IsDefault)
                    {
                        // When several providers are marked default, the last one in the list
                        // wins.
                        defaultProvider = provider;
                    }
                }
            }
            // The fallback to the first provider needs at least one registered provider.
            if (String.IsNullOrEmpty(defaultProvider.Name))
            {
                //No configuration,set the first function provider as the default provider
                defaultProvider = sourceProvider[0];
            }
        }

        /// <summary>
        /// Update functionUI
        /// </summary>
        /// <param name="provider"></param>
        private void UpdateFunctionUI(String provider)
        {
            IFunctionDesignProvider functionUI = null;
            // Every cached provider UI is detached from Component first, so only the one shown
            // below refers to it.
            ClearAttachedPropertyPageComponents();
            if (!String.IsNullOrEmpty(provider))
            {
                if (!functionUITable.ContainsKey(provider))
                {
                    // A provider UI is created once per key and then reused from functionUITable
                    // on later selections.
                    functionUI = functionLinkControl.GetFunctionUI(provider);
                    if (functionUI != null)
                    {
                        functionUITable.Add(provider, functionUI);
                        AttachPropertyPageComponent(functionUI);
                    }
                }
                else
                {
                    functionUI = functionUITable[provider];
                }
            }
            if (functionUI != null)
            {
                AttachPropertyPageComponent(functionUI);
                ICommandSource commandSource = Component as ICommandSource;
                FunctionLinkControlCommandParameter cp = commandSource.CommandParameter as FunctionLinkControlCommandParameter;
                // The stored function string is reused only when the saved parameter belongs to
                // this provider. Otherwise the UI is blanked, so switching providers never carries
                // another provider's string across.
                if (cp != null && cp.Provider.Equals(provider))
                {
                    functionUI.SetFunctionAndParameterString(cp.FunctionAndParameter);
                }
                else
                {
                    functionUI.SetFunctionAndParameterString(string.Empty);
                }
                // Assigning the same functionUI instance again would not change Content, so the
                // presenter is first switched to EmptyProvider to make it host the provider UI
                // afresh.
                presenter.Content = EmptyProvider;
                presenter.Content = functionUI;
            }
            else
            {
                presenter.Content = EmptyProvider;
            }
        }

        /// <summary>
        /// Attach dataprovider to provider combobox
        /// </summary>
        private void AttachPropertyPageComponent(IFunctionDesignProvider designProvider)
        {
            // Only provider UIs that are dependency objects can hold the attached page component.
            // Others are shown without it.
            if (designProvider is DependencyObject)
            {
                FunctionLinkControl.SetPropertyPageComponent(designProvider as DependencyObject, Component);
            }
        }


        /// <summary>
        /// Clear the attached property page components
        /// </summary>
        private void ClearAttachedPropertyPageComponents()
        {
            foreach (IFunctionDesignProvider operation in functionUITable.Values)
            {
                if (operation is DependencyObject)
                {
                    FunctionLinkControl.SetPropertyPageComponent(operation as DependencyObject, null);
                }
            }
        }

        /// <summary>
        /// Raised when the condition text box gets focus.
        /// </summary>
        private void OnConditionTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            // Provider and function edits are saved before the condition is edited, so the
            // condition is registered against the saved command parameter.
            if (Component != null && Component is ICommandSource && !this.saving)
            {
                this.SaveCommandInformation(Component as ICommandSource);
            }
        }

        /// <summary>
        /// Lost keyboard focus event handler.
        /// </summary>
        private void OnLostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // hasError is set by the preview handler just before this event. Focus is pulled back
            // because the condition was not stored.
            if (this.hasError) //its not yet saved, set focus at it.
            {
                textBox.Focus();
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// preview Lost keyboard focus event handler.
        /// </summary>
        private bool hasError = false;
        private void OnPreviewLostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // The flag is reset on every attempt, so a corrected condition releases focus on its
            // next loss.
            hasError = false;
            //try to save condtion to designer,it could be invalid expression
            if (!RegisterCondition())
            {
                // Marking PreviewLostKeyboardFocus as handled cancels the focus change, so an
                // invalid condition keeps the caret in the box until it is corrected.
                e.Handled = true; //block lost focus event
                textBox.Focus();
                textBox.SelectAll();
                hasError = true;
            }
        }
        /// <summary>
        /// Register CommandCondition, Only register functionLink when the command parameter is not null.
        /// </summary>
        /// <returns>Return true if no error.</returns>
        private bool RegisterCondition()
        {
            bool noError = true;
            if (Component != null && !saving)
            {
                // Only a text that differs from the stored expression is registered, so moving
                // focus through the box creates no empty undo steps.
                bool isConditionChanged = this.IsConditionChanged();
                if (isConditionChanged)
                {
                    this.registeringCondition = true;

                    ITransaction transaction = null;

                    //also add the component to the designer surface of the control
                    if (GetDesignerSurface(Component) != null)
                    {
                        transaction = CreateTransaction(Component as DependencyObject, "Saving FunctionLink condition");
                    }

                    if (this.RegisterCommandCondition(Component as ICommandSource))
                    {
                        this.OnCommandInformationChanged(new FunctionLinkSavedEventArgs(Component as ICommandSource));
                        if (transaction != null)
                        {
                            transaction.Commit();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Cancel();
                        }
                        noError = false;
                    }
                    // The flag is cleared only after commit or cancel, so binding updates raised
                    // by either are also ignored.
                    this.registeringCondition = false;
                }
            }
            // True also when nothing changed or no component is set, which lets focus leave the
            // box.
            return noError;
        }

        /// <summary>
        /// Register the CommandCondition to the component.
        /// </summary>
        private bool RegisterCommandCondition(ICommandSource source)
        {
            bool noError = true;
            // During undo or redo nothing is registered and no error is reported.
            if (!this.undoredoExecuting)
            {
                string caption = Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties.Resources.FunctionLinkMessageBoxCaption;
                TextBox textBox = this.ConditionTextBox;
                try
                {
                    if (textBox != null)
                    {
                        this.functionLinkControl.RegisterCommandCondition(source, textBox.Text);
                    }
                }
                catch (DataLinkValidationException dataLinkValidationException)
                {
                    // Each of these three failures is shown to the user and returns false, so the
                    // caller cancels its transaction and keeps focus in the box. Any other
                    // exception propagates.
                    noError = false;
                    System.Windows.MessageBox.Show(dataLinkValidationException.Message, caption);
                }
                catch (InvalidOperationException)
                {
                    noError = false;
                    System.Windows.MessageBox.Show(Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties.Resources.InvalidOperationException, caption);
                }
                catch (GNParseException gnParseException)
                {
                    noError = false;
                    System.Windows.MessageBox.Show(gnParseException.Message, caption);
                }
            }
            return noError;
        }

        /// <summary>
        /// Save pending changes and release the bindings and subscriptions of the page when it is unloaded.
        /// </summary>
        public void OnUnloaded(object sender, RoutedEventArgs e)
        {
            //should check once
            if (!unloaded)
            {
                this.unloaded = true;
                // Save pending changes by the focused element
                if (Component != null && Component is ICommandSource && !saving)
                {
                    this.SaveCommandInformation(Component as ICommandSource);
                }

                // The condition is registered after the command information is saved and while the
                // bindings still exist. Its result is ignored here, since a failure has already
                // been shown in a message box.
                this.RegisterCondition();

                //Clear the binding for CommandCondition
                BindingOperations.ClearBinding(this, ConditionTargetProperty);

                //Clear the binding for CommandParameter
                BindingOperations.ClearBinding(this, CommandParameterTargetProperty);

                this.ClearAttachedPropertyPageComponents();

                UnSubscribeToUndoRedoEvents();

                // refOwner is static and shared by all pages, so this clears it whatever page set
                // it last.
                refOwner = null;
            }
        }

        /// <summary>
        /// Store new command information in the command source.
        /// </summary>
        /// <param name="source">
        /// The functionlink command source.
        /// </param>
        public override void SaveCommandInformation(ICommandSource source)
        {
            // saving blocks the focus, unload and pending-change handlers from starting a second
            // save while this one writes to the source.
            this.saving = true;
            bool needNotify = false;
            String selectedProvider = String.Empty;
            if (FunctionSourceCombo != null)
            {
                selectedProvider = this.FunctionSourceCombo.Text;
            }
            // Check if the command information needs to be saved.
            needNotify = this.IsCommandInformationChanged(source);

            if (this.functionLinkControl != null)
            {
                if (needNotify && !this.undoredoExecuting)
                {
                    // The transaction is null when one is already open or the component is a dummy
                    // object. The writes then join the surrounding transaction, or none.
                    ITransaction transaction = this.CreateTransaction(source as DependencyObject, savingFunctionLInkString);
                    try
                    {
                        // The combo holds display names, and this maps the text back to the
                        // provider name. The text must be one of the display names added in
                        // UpdateProviders, because the dictionary indexer throws on an unknown
                        // key.
                        selectedProvider = this.mappedProviders[selectedProvider];
                        functionLinkControl.SaveCommandInformation(source, selectedProvider);
                        if (source is GraphicFileCommandSource)
                        {
                            GraphicFileCommandSource gfSource = source as GraphicFileCommandSource;

                            // Only a checked button writes the timing. With both unchecked,
                            // ExecuteTiming keeps its stored value. With both checked, Exit is
                            // written last and wins.
                            if (this.StartRadioButton != null && this.StartRadioButton.IsChecked.HasValue)
                            {
                                if(this.StartRadioButton.IsChecked.Value)
                                    gfSource.ExecuteTiming = ExecuteTiming.Start;
                            }
                            if (this.EndRadioButton!=null && this.EndRadioButton.IsChecked.HasValue)
                            {
                                if(this.EndRadioButton.IsChecked.Value)
                                    gfSource.ExecuteTiming = ExecuteTiming.Exit;
                            }
                        }
                        if (needNotify)
                        {
                            this.OnCommandInformationChanged(new FunctionLinkSavedEventArgs(source));
                        }

                        // commit the transaction
                        if (transaction != null)
                        {
                            // The commit comes after the notification, so changes made by
                            // CommandInformationChanged listeners fall inside the same undo step.
                            transaction.Commit();
                            transaction = null;
                        }
                    }
                    catch (GNParseException gnParseException)
                    {
                        string caption = Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties.Resources.FunctionLinkMessageBoxCaption;
                        MessageBox.Show(gnParseException.Message, caption);
                        // cancel the transaction
                        if (transaction != null)
                        {
                            transaction.Cancel();
                            transaction = null;
                        }
                    }
                }
            }

            this.saving = false;
        }

        /// <summary>
        /// Notify that command information is changed.
        /// </summary>
        protected virtual void OnCommandInformationChanged(FunctionLinkSavedEventArgs e)
        {
            if (CommandInformationChanged != null)
            {
                CommandInformationChanged(this, e);
            }
        }

        /// <summary>
        /// Check if the condition is changed.
        /// </summary>
        /// <returns>True if the CommandInfomation changed</returns>
        private bool IsConditionChanged()
        {
            String preExpression = string.Empty;
            String afterExpression = string.Empty;
            if (Component != null
                && this.ConditionVisibility == Visibility.Visible
                && this.ConditionTextBox.IsEnabled)
            {
                preExpression = FunctionLinkControl.GetFunctionLinkCommandConditionExpression(Component as DependencyObject);
                afterExpression = ConditionTextBox.Text;
            }

            // A hidden condition, as in a property editor, or a disabled box leaves both strings
            // empty and reports no change. A null stored expression never equals the box text, so
            // it counts as changed even when the box is empty.
            return !afterExpression.Equals(preExpression);
        }

        private bool IsCommandInformationChanged(ICommandSource source)
        {
            bool result = false;
            // Before the template is applied, or once the control is disposed, this reports no
            // change and SaveCommandInformation writes nothing.
            if (this.Template != null && this.functionLinkControl != null && !this.functionLinkControl.IsDisposed)
            {
                string selectedProvider = String.Empty;
                if (FunctionSourceCombo != null)
                {
                    selectedProvider = this.FunctionSourceCombo.Text;
                }

                //get real selected provider 's name
                selectedProvider = this.mappedProviders[selectedProvider];
                IFunctionDesignProvider functionPage = functionLinkControl.GetFunctionUI(selectedProvider);

                if (functionPage != null)
                {
                    FunctionLinkCommandParameter parameter = source.CommandParameter as FunctionLinkCommandParameter;

                    if (parameter != null)
                    {
                        String originalProvider = parameter.Provider;
                        string originalFAndP = parameter.FunctionAndParameter;
                        // Defaults for sources that are not graphic files: savedTiming is copied
                        // from originalTiming, so timing never counts as a change for them.
                        ExecuteTiming originalTiming = ExecuteTiming.Start;
                        ExecuteTiming savedTiming = ExecuteTiming.None;

                        String savedFAndP = functionPage.GetFunctionAndParameterString();
                        GraphicFileCommandSource gfSource = source as GraphicFileCommandSource;

                        if (gfSource != null)
                        {
                            originalTiming = gfSource.ExecuteTiming;

                            // For a graphic file with both buttons unchecked, savedTiming stays
                            // None and differs from any stored Start or Exit. Example: stored Exit
                            // with Start checked gives Start ≠ Exit, so the information counts as
                            // changed.
                            if (this.StartRadioButton != null && this.StartRadioButton.IsChecked != null && this.StartRadioButton.IsChecked.Value)
                            {
                                savedTiming = ExecuteTiming.Start;
                            }
                            if (this.EndRadioButton != null && this.EndRadioButton.IsChecked != null && this.EndRadioButton.IsChecked.Value)
                            {
                                savedTiming = ExecuteTiming.Exit;
                            }
                        }
                        else
                        {
                            savedTiming = originalTiming;
                        }

                        result = (!(originalProvider.Equals(selectedProvider) && originalFAndP.Equals(savedFAndP) && (originalTiming == savedTiming)));
                    }
                    else
                    {
                        // With no parameter stored yet, the first save always counts as a change.
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Create the transaction
        /// </summary>
        private ITransaction CreateTransaction(DependencyObject component, String description)
        {
            ITransaction transaction = null;
            // Dummy components get no transaction and therefore no undo entry.
            if (!FunctionLinkControl.GetIsComponentDummyObject(component))
            {
                IDesignerSurface designerSurface = GetDesignerSurface(component);

                if (designerSurface != null)
                {
                    // Transactions are never nested. Returning null lets the caller's changes
                    // become part of the transaction already open.
                    if (!designerSurface.TransactionManager.InTransaction)
                    {
                        transaction = designerSurface.TransactionManager.CreateTransaction(description);
                    }
                }
            }
            return transaction;
        }

        /// <summary>
        /// Gets the designerSurface to which the specified component belongs.
        /// </summary>
        /// <param name="component">
        /// Specifies the component.
        /// </param>
        private IDesignerSurface GetDesignerSurface(object component)
        {
            IDesignerSurface designerSurface = null;

            object cmdSourceContainer = null;

            DependencyObject depComponent = component as DependencyObject;

            if (depComponent != null)
            {
                // The designer is looked up by the command source container, falling back to the
                // component itself.
                cmdSourceContainer = FunctionLinkControl.GetCommandSourceContainer(depComponent);
            }

            if (cmdSourceContainer == null)
            {
                cmdSourceContainer = component;
            }

            try
            {
                // GetDesigner throws ArgumentException for a container that is not mapped to a
                // designer, and this is treated as no surface.
                designerSurface = DesignerManager.Instance.GetDesigner(cmdSourceContainer);
            }
            catch (ArgumentException)
            {
                designerSurface = null; // means the cmdSourceContainer is not mapped to any directive set container.
            }

            // Graphic-file command sources have a separate way to resolve their surface when the
            // manager has none.
            if (designerSurface == null && component is GraphicFileCommandSource)
            {
                designerSurface = GraphicFileCommandSource.GetDesignerSurface(depComponent);
            }

            return designerSurface;
        }

        #endregion ==== EventHandlers ====

        #region ISupportUITypeEditor Members
        /// <summary>
        /// Must be set before Loaded, where it decides whether the condition group is collapsed.
        /// </summary>
        public Boolean IsPropertyEditor
        {
            get { return isPropertyEditorProperty; }
            set { isPropertyEditorProperty = value; }
        }
        Boolean isPropertyEditorProperty = false;

        public PropertyDescriptor PropertyDescriptor
        {
            get { return propertyDescriptorProperty; }
            set { propertyDescriptorProperty = value; }
        }
        PropertyDescriptor propertyDescriptorProperty = null;


        public void SavePendingChanges()
        {
            // Save pending changes by the focused element
            if (this.Component != null && Component is ICommandSource && !saving)
            {
                this.SaveCommandInformation(Component as ICommandSource);
            }
        }
        #endregion ISupportUITypeEditor Members

        #region IPropertyPageUpdate Members
        public object[] SelectedObjects
        {
            get { return this.selectedObjectsProperty; }
            set { this.selectedObjectsProperty = value; }
        }
        object[] selectedObjectsProperty = null;

        public void Update()
        {
            this.SavePendingChanges();
        }
        #endregion IPropertyPageUpdate Members
    }

    /// <summary>
    /// FunctionLinkCommandSource Component Editor
    /// </summary>
    public class FunctionLinkControlEditor : Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.WpfComponentEditor
    {

        /// <summary>
        /// Creates a new instance of <see cref="FunctionLinkControlEditor"/>
        /// </summary>
        public FunctionLinkControlEditor()
            : base()
        {
        }

        /// <summary>
        /// Gets the property component editor pages as <see cref="System.Type">Types</see> for this component editor.
        /// </summary>
        /// <returns></returns>
        protected override System.Type[] GetComponentEditorPages()
        {
            // Return any property pages for this component editor.
            return new Type[]{
                            typeof(CommandSourceCentralConfigFunction)
                        };
        }

        /// <summary>
        /// Gets the initial index of the tabbed page.
        /// </summary>
        protected override uint GetInitialComponentEditorPageIndex()
        {
            // Index into the array from GetComponentEditorPages, which has a single page.
            return 0;
        }
    }

}
