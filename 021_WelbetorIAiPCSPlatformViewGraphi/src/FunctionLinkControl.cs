/*
 * Attaches conditional, parameterised function-link commands to WPF command sources and keeps
 * their condition expressions and parameter strings consistent with the data-link and generic-name
 * components. Attached properties carry, per source, a condition expression, a boolean execute
 * flag derived from it, the owning link (inherited down the tree) and the container that holds the
 * source. At run time CanExecute reads the flag, and Executed parses generic names and then either
 * shows the resolved text (debug mode) or forwards to the base Execute. At design time, rename,
 * removal and data-link change events rewrite or prune names, and replacement edits go through a
 * design provider and cloned container collections. Dispose detaches events and clears every
 * provider that was given the view or the generic-name component.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Text;

using UIControls = System.Windows.Controls;

using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Events;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Pages;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.SearchEngine;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.Engine;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions;

using WPGD = Welbetor.IA.iPCS.Platform.View.Graphic.Common.DebuggerProperties.DebuggerProperties;
using WPGJVD = Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services.FunctionLinkHelper;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control
{
    /// <summary>
    /// Represents a link that a user can activate.
    /// This item supports the CanExecute parameter.
    /// </summary>
    [Editor(typeof(FunctionLinkControlEditor), typeof(ComponentEditor))]
    [InvisibleComponent]
    [SingletonComponent]
    [ComponentInfo(typeof(FunctionLinkControl),
        "FunctionLinkControl", "FunctionLinkControlDesc",
        "Icons\\FunctionLinkComponentNormalImage.xaml")]
    public class FunctionLinkControl : FunctionLinkComponent, INonVisualComponent, IRequireDataLinkAPI, IRequireGraphicView
    {
        /// <summary>
        /// Last segment of the property path handed to the data link as the target of a condition's
        /// set action. With no container it is used alone. Inside an indexed container it is
        /// appended after the element, e.g. a command-source path "Buttons" and index 2 give
        /// "Buttons[2].FunctionLinkControl.FunctionLinkCommandCondition".
        /// </summary>
        private const string CommandConditionPropertyName = "FunctionLinkControl.FunctionLinkCommandCondition";
        /// <summary>
        /// Descriptor name that UpdateCommandConditionExpression looks up through TypeDescriptor,
        /// so the expression is written as a descriptor property value rather than only through
        /// SetValue.
        /// </summary>
        private const string CommandConditionExpressionPropertyName = "FunctionLinkControl.FunctionLinkCommandConditionExpression";

        /// <summary>
        /// Generic-name component used to parse names in parameters and conditions. When null,
        /// parsing and name validation are skipped. It is assigned only through
        /// SetGenericNameComponent, which also moves the event subscriptions.
        /// </summary>
        private IGenericName genericName;
        /// <summary>
        /// Data-link component, assigned through DataLinkComponent, whose setter also attaches or
        /// detaches the design-time change handler. When null, condition registration is a no-op.
        /// </summary>
        private IDataLink dataLink;
        /// <summary>
        /// View handed to every runtime provider that implements IRequireGraphicView, each time
        /// that provider is fetched in GetRuntimeProvider.
        /// </summary>
        private IGraphicView graphicView;

        #region Dependency Property

        /// <summary>
        ///This property is applied to the Command Sources or Containers of Control(s) to hold their Controls Command Condition Expression whether it is with GenericNames or Plain Text
        /// </summary>
        public static readonly DependencyProperty FunctionLinkCommandConditionExpressionProperty =
            DependencyProperty.RegisterAttached("FunctionLinkCommandConditionExpression",
                typeof(string),
                typeof(FunctionLinkControl),
                new FrameworkPropertyMetadata(string.Empty, OnFunctionLinkCommandCondConditionExpressionChanged, CoerceFunctionLinkCommandConditionExpressionChanged));

       
        /// <summary>
        /// This property is applied to the Command Sources or Containers of Controls.
        /// It hold True if Command Condition is not specified or an empty string
        /// It hlod False if command condition is specified.
        /// It require Datalink to resolve the expression if this property is false.
        /// </summary>
        public static readonly DependencyProperty FunctionLinkCommandConditionProperty =
                                   DependencyProperty.RegisterAttached("FunctionLinkCommandCondition",
                                                                      typeof(bool),
                                                                      typeof(FunctionLinkControl),
                                                                      new FrameworkPropertyMetadata(true, OnFunctionLinkCommandCondConditionChanged, CoerceFunctionLinkCommandCondition));

        /// <summary>
        /// Read-only and registered with Inherits, so a link set on a container flows down to
        /// descendants. The static callbacks rely on this: GetFunctionLink on any command source
        /// finds the owning instance without holding a reference to it. Outside code can set it
        /// only through SetFunctionLink, which writes through this key.
        /// </summary>
        private static readonly DependencyPropertyKey FunctionLinkPropertyKey =
                                    DependencyProperty.RegisterAttachedReadOnly("FunctionLink",
                                                            typeof(IFunctionLink),
                                                            typeof(FunctionLinkControl),
                                                            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// This property is applied on the facade generic link control, containing its datalink and genericdata specific values. 
        /// </summary>
        public static readonly DependencyProperty FunctionLinkProperty = FunctionLinkPropertyKey.DependencyProperty;

        /// <summary>
        /// This property is applied to Containers of Commandsources to point towards the GenericController or FunctionlinkController.
        /// </summary>
        public static readonly DependencyProperty CommandSourceContainerProperty =
                                    DependencyProperty.RegisterAttached("CommandSourceContainer",
                                       typeof(object),
                                       typeof(FunctionLinkControl),
                                       new FrameworkPropertyMetadata(null));

        /// <summary>
        /// This property is applied to the FunctionLink Components Design Objects, for example the <see cref="GraphicFileCommandSource"/>,this property  holds its associated component Controller at the designTime.
        /// </summary>
        public static readonly DependencyProperty PropertyPageComponentProperty =
                                    DependencyProperty.RegisterAttached("PropertyPageComponent",
                                       typeof(object),
                                       typeof(FunctionLinkControl),
                                       new FrameworkPropertyMetadata(null));

        /// <summary>
        /// This property is applied to the FunctionLink Components Design Objects, for example the <see cref="GraphicFileCommandSource"/>,this property 
        /// is set to true to indicate that result of the button is used for showing non functionlink property result.
        /// </summary>
        public static readonly DependencyProperty IsComponentDummyObjectProperty =
                                    DependencyProperty.RegisterAttached("IsComponentDummyObject",
                                            typeof(bool),
                                            typeof(FunctionLinkControl),
                                            new FrameworkPropertyMetadata(false));

        #endregion

        /// <summary>
        /// Occurs when the component has started to replace command sources.
        /// </summary>
        public event EventHandler ReplaceStarted;

        /// <summary>
        /// Occurs when the component has ended replacing command sources.
        /// </summary>
        public event EventHandler ReplaceEnded;

        /// <summary>
        /// Occurs just before the functionlink is executed
        /// </summary>
        public event EventHandler<PreExecuteEventArgs> PreExecuteEvent;

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionLinkControl"/> class.
        /// </summary>
        public FunctionLinkControl()
        {
        }

        /// <summary>
        /// Gets the value on the Attached Property <see cref="IsComponentDummyObjectProperty"/>.
        /// </summary>
        /// <param name="obj">The target on which to get the value.</param>
        /// <returns>The value of the <see cref="IsComponentDummyObjectProperty"/>.</returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static bool GetIsComponentDummyObject(DependencyObject obj)
        {
            // The metadata default is false, so the unboxing cast is valid for objects where the
            // value was never set.
            return (bool)obj.GetValue(IsComponentDummyObjectProperty);
        }

        /// <summary>
        /// Sets the value on the Attached Property <see cref="IsComponentDummyObjectProperty"/>.
        /// </summary>
        /// <param name="obj">The target on which to set the value.</param>
        /// <param name="value">The value to set.</param>
        public static void SetIsComponentDummyObject(DependencyObject obj, bool value)
        {
            obj.SetValue(IsComponentDummyObjectProperty, value);
        }

        /// <summary>
        /// Gets the value of the <see cref="FunctionLinkControlEditor"/> on the FunctionLink Components Design Objects.
        /// </summary>
        /// <param name="obj">The target on which to get the value.</param>
        /// <returns>The value of the <see cref="PropertyPageComponentProperty"/>.</returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static object GetPropertyPageComponent(DependencyObject obj)
        {
            // Returns null when no design-time controller was attached. Callers cast the result
            // with "as", so a value of another type reads as absent.
            return obj.GetValue(PropertyPageComponentProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="FunctionLinkControlEditor"/> on the FunctionLink Components Design Objects.
        /// </summary>
        /// <param name="obj">The target on which to set the value.</param>
        /// <param name="value">The value to set.</param>
        public static void SetPropertyPageComponent(DependencyObject obj, object value)
        {
            obj.SetValue(PropertyPageComponentProperty, value);
        }

        /// <summary>
        /// Gets the value on the Attached Property <see cref="CommandSourceContainerProperty"/>.
        /// </summary>
        /// <param name="obj">The target on which to get the value.</param>
        /// <returns>The value of the <see cref="CommandSourceContainerProperty"/>.</returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static object GetCommandSourceContainer(DependencyObject obj)
        {
            // Set by the command-source search and by GetSelectedCommandSource. Null means the
            // source stands on its own; several methods then treat the source itself as the target
            // for data-link paths and replacement.
            return obj.GetValue(CommandSourceContainerProperty);
        }

        /// <summary>
        /// Sets the value on the Attached Property <see cref="CommandSourceContainerProperty"/>.
        /// </summary>
        /// <param name="obj">The target on which to set the value.</param>
        /// <param name="value">The value to set.</param>
        public static void SetCommandSourceContainer(DependencyObject obj, object value)
        {
            obj.SetValue(CommandSourceContainerProperty, value);
        }

        /// <summary>
        /// Gets the value on the Attached Property <see cref="FunctionLinkCommandConditionExpressionProperty"/>.
        /// </summary>
        /// <param name="obj">The target on which to get the value.</param>
        /// <returns>The value of the <see cref="FunctionLinkCommandConditionExpressionProperty"/>.</returns>
        [DisplayName("CommandCondition")]
        [Category("Control Specific")]
        [Browsable(false)]
        public static string GetFunctionLinkCommandConditionExpression(DependencyObject obj)
        {
            // The default is string.Empty, but the coerce callback passes any value through, so
            // callers test the result with string.IsNullOrEmpty rather than comparing with empty.
            return (string)obj.GetValue(FunctionLinkCommandConditionExpressionProperty);
        }

        /// <summary>
        /// Sets the value on the Attached Property <see cref="FunctionLinkCommandConditionExpressionProperty"/>.
        /// </summary>
        /// <param name="obj">The target on which to set the value.</param>
        /// <param name="value">The value to set.</param>
        public static void SetFunctionLinkCommandConditionExpression(DependencyObject obj, string value)
        {
            obj.SetValue(FunctionLinkCommandConditionExpressionProperty, value);
        }

        /// <summary>
        /// Gets the value on the Attached Property <see cref="FunctionLinkCommandConditionProperty"/>.
        /// </summary>
        /// <param name="obj">The target on which to get the value.</param>
        /// <returns>The value of the <see cref="FunctionLinkCommandConditionProperty"/>.</returns>
        [Browsable(false)]
        public static bool GetFunctionLinkCommandCondition(DependencyObject obj)
        {
            // The default is true, so a source that never received a condition can execute. In
            // design mode the coerce callback ignores the stored value and derives it from the
            // expression.
            return (bool)obj.GetValue(FunctionLinkCommandConditionProperty);
        }

        /// <summary>
        /// Sets the value on the Attached Property <see cref="FunctionLinkCommandConditionProperty"/>.
        /// </summary>
        /// <param name="obj">The target on which to set the value.</param>
        /// <param name="value">The value to set.</param>
        public static void SetFunctionLinkCommandCondition(DependencyObject obj, bool value)
        {
            obj.SetValue(FunctionLinkCommandConditionProperty, value);
        }

        /// <summary>
        /// Gets the value on the Attached Property <see cref="FunctionLinkProperty"/>.
        /// </summary>
        /// <param name="obj">The target on which to get the value.</param>
        /// <returns>The value of the <see cref="FunctionLinkProperty"/>.</returns>
        [Browsable(false)]
        public static IFunctionLink GetFunctionLink(DependencyObject obj)
        {
            return (IFunctionLink)obj.GetValue(FunctionLinkProperty);
        }

        /// <summary>
        /// Sets the value on the Attached Property <see cref="FunctionLinkProperty"/>.
        /// </summary>
        /// <param name="obj">The target on which to set the value.</param>
        /// <param name="value">The value to set.</param>
        public static void SetFunctionLink(DependencyObject obj, IFunctionLink value)
        {
            // The property is read-only, so it must be written through the key. Setting it on a
            // container makes every descendant report this link.
            obj.SetValue(FunctionLinkPropertyKey, value);
        }

        /// <summary>
        /// Run on every write to the boolean flag. Outside design mode the incoming value is kept,
        /// so a data-link set action or the expression callback decides it. In design mode the
        /// value is replaced by "expression is empty": a source with any condition reads false and
        /// one without reads true, whatever was written.
        /// </summary>
        private static object CoerceFunctionLinkCommandCondition(DependencyObject d, object value)
        {
            bool coercedResult = (bool)value;
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                coercedResult = string.IsNullOrEmpty(GetFunctionLinkCommandConditionExpression(d));
            }
            return coercedResult;
        }

        /// <summary>
        /// Runs before the new expression is stored, so GetFunctionLinkCommandConditionExpression
        /// still returns the old value here. That is how the old and new pair reaches
        /// RegisterCommandToDataLink. Only design-mode objects whose inherited link is this type
        /// are registered, and a change from empty to empty is skipped. The value itself is
        /// returned unchanged.
        /// </summary>
        private static object CoerceFunctionLinkCommandConditionExpressionChanged(DependencyObject d, object value)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                FunctionLinkControl functionLinkControl = GetFunctionLink(d) as FunctionLinkControl;
                string oldvalue = GetFunctionLinkCommandConditionExpression(d);                
                if (functionLinkControl != null && (!string.IsNullOrEmpty(oldvalue) || !string.IsNullOrEmpty((string)value)))
                {
                    // The old registration is removed and the new one added. Validation and
                    // invalid-operation errors from the data link are rethrown, so they escape
                    // from the SetValue that triggered this coerce.
                    functionLinkControl.RegisterCommandToDataLink(d as FrameworkElement, GetFunctionLinkCommandConditionExpression(d), (string)value);
                }
            }
            return value;
        }

        /// <summary>
        /// After the expression changes, generic names are registered on the container when one is
        /// set, otherwise on the element itself. The boolean flag is then recomputed, e.g. "" gives
        /// true and "Level &gt; 3" gives false. At run time the data link is expected to set the
        /// flag once it evaluates the expression.
        /// </summary>
        private static void OnFunctionLinkCommandCondConditionExpressionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {            
           FrameworkElement element = d as FrameworkElement;
           FrameworkElement commandsource = element;           
           FrameworkElement commandsourceContainer = GetCommandSourceContainer(d) as FrameworkElement;
           if (commandsourceContainer != null)
           {
               commandsource = commandsourceContainer;
           }
           FunctionLinkControl functionLinkControl = commandsource != null ? GetFunctionLink(commandsource) as FunctionLinkControl : null;
           if (functionLinkControl != null && functionLinkControl.dataLink != null )
           {
               Logger.Instance.Trace("Registering Generic Names through DataLink");
               functionLinkControl.dataLink.RegisterGenericNames(commandsource);
           }
                
                // This write goes through CoerceFunctionLinkCommandCondition and then
                // OnFunctionLinkCommandCondConditionChanged, so commands are requeried whenever
                // the expression changes.
                SetFunctionLinkCommandCondition(d, string.IsNullOrEmpty(GetFunctionLinkCommandConditionExpression(d)));
        }

        private static void OnFunctionLinkCommandCondConditionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Makes WPF re-run CanExecute for all commands. CanExecute reads this flag in
            // OnFunctionLinkCommandCanExecute, so a flag change shows up on the bound controls.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();            
        }

        #region INonVisualComponent Members

        /// <summary>
        /// Assigning a non-null link stores it and subscribes to DesignGNChanged. Assigning null
        /// unsubscribes from the current link and clears the field; Dispose relies on this. A null
        /// assignment while no link is set does nothing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDataLink DataLinkComponent
        {
            get
            {
                return dataLink;
            }
            set
            {
                if (value != null)
                {
                    dataLink = value;
                    dataLink.DesignGNChanged += OnDesignTimeDataLinkExpressionChanged;
                }
                else if (dataLink != null)
                {
                    Logger.Instance.Debug("DataLink component has been removed.");
                    dataLink.DesignGNChanged -= OnDesignTimeDataLinkExpressionChanged;
                    dataLink = null;
                }
            }
        }

        #endregion

        #region DataLink Events Subscriber

        /// <summary>
        /// Maps whole condition expressions to their replacements. For every replaceable command
        /// source under args.Component, a non-empty expression that appears verbatim as a key in
        /// args.ChangedExpressions is replaced with the mapped value, e.g. "A &gt; 1" with a map
        /// entry "A &gt; 1" to "B &gt; 1" becomes "B &gt; 1". Partial matches are not rewritten,
        /// and sources that are not DependencyObjects or have no expression are skipped.
        /// </summary>
        private void OnDesignTimeDataLinkExpressionChanged(object sender, DesignGNChangedEventArgs args)
        {
            ICollection<ICommandSource> commandSources = GetReplaceableCommandSources(args.Component);
            foreach (ICommandSource commandSource in commandSources)
            {
                DependencyObject element = commandSource as DependencyObject;
                if (element != null)
                {
                    string commandCondition = GetFunctionLinkCommandConditionExpression(element);
                    string newCondition;
                    if (!string.IsNullOrEmpty(commandCondition) &&
                        args.ChangedExpressions.TryGetValue(commandCondition, out newCondition))
                    {
                        // Written through the property descriptor, so the coerce callback also
                        // moves the data-link registration from the old expression to the new one.
                        UpdateCommandConditionExpression(element,newCondition);
                    }
                }
            }
        }

        #endregion

        #region GenericName Events Subscriber

        /// <summary>
        /// Get or sets the GenericName component instance.
        /// </summary>
        /// <returns>The GenericName component instance or <c>null</c>.</returns>
        public IGenericName GetGenericNameComponent()
        {
            // Null until SetGenericNameComponent is called with a component, and again after
            // Dispose.
            return genericName;
        }

        /// <summary>
        /// Get or sets the GenericName component instance.
        /// </summary>
        /// <param name="genericName">The GenericName instance.</param>
        public void SetGenericNameComponent(IGenericName genericName)
        {
            // The previous component is detached before the field is replaced, so it no longer
            // calls the removing or renaming handlers on this instance. Passing null only
            // detaches, which is how Dispose clears it.
            if (this.genericName != null)
            {
                UnSubscribeToGenericNameEvents();
            }
            this.genericName = genericName;
            if (genericName!= null)
            {
                SubscribeToGenericNameEvents();
            }
            else
            {
                Logger.Instance.Debug("GenericName component has been removed.");
            }
        }

        /// <summary>
        /// Must stay the mirror of UnSubscribeToGenericNameEvents. A handler added here but not
        /// removed there would keep this instance reachable from the generic-name component.
        /// </summary>
        private void SubscribeToGenericNameEvents()
        {
            genericName.GenericNameRemoving += OnGenericNameRemoving;
            genericName.GNNameChanged += OnGenericNameChanged;
        }

        private void UnSubscribeToGenericNameEvents()
        {
            genericName.GenericNameRemoving -= OnGenericNameRemoving;
            genericName.GNNameChanged -= OnGenericNameChanged;
        }

        /// <summary>
        /// Prunes args.GNToDelete: every name still used in a function-and-parameter string or a
        /// condition under the control is removed from the collection, so only unused names remain
        /// in it. The first pass checks the control itself and is skipped when this instance made
        /// the request. The second pass always runs, on the control's container when it has one.
        /// With no container it repeats the first pass on the same control, which removes nothing
        /// new.
        /// </summary>
        private void OnGenericNameRemoving(object sender, GenericNameRemovingEventArgs args)
        {
            object component = args.Control;

            if (!ReferenceEquals(args.Requester,this) && args.GNToDelete.Count > 0)
            {
                RemoveUsedNamesFromCommandParameter(component, args.GNToDelete, args.CaseSensitive);
                RemoveUsedNamesFromCommandCondition(component, args.GNToDelete, args.CaseSensitive);
            }
            
            if (args.GNToDelete.Count > 0)
            {
                object frameworkelement=component;
                if (component is DependencyObject)
                {
                    object commandSourceContainer = GetCommandSourceContainer(component as DependencyObject);
                    if (commandSourceContainer != null)
                    {
                        frameworkelement = commandSourceContainer; 
                    }
                }

                RemoveUsedNamesFromCommandParameter(frameworkelement, args.GNToDelete, args.CaseSensitive);
                RemoveUsedNamesFromCommandCondition(frameworkelement, args.GNToDelete, args.CaseSensitive);
            }
        }

        /// <summary>
        /// Only parameters of type FunctionLinkControlCommandParameter with a non-empty
        /// FunctionAndParameter are parsed; other sources keep their names in the delete list.
        /// </summary>
        private void RemoveUsedNamesFromCommandParameter(object frameworkElement, ICollection<string> iCollection, bool isCaseSensitive)
        {
             ICollection<ICommandSource> commandSources = GetReplaceableCommandSources(frameworkElement);
            foreach (ICommandSource commandSource in commandSources)
            {
                FunctionLinkControlCommandParameter commandParameter = commandSource.CommandParameter as FunctionLinkControlCommandParameter;
                if (commandParameter != null && !string.IsNullOrEmpty(commandParameter.FunctionAndParameter))
                {
                    RemoveUsedGenericNamesFromList(iCollection, commandParameter.FunctionAndParameter, isCaseSensitive);
                }
            }
        }

        /// <summary>
        /// Conditions are read from the attached expression of each source that is a
        /// DependencyObject. An empty expression contributes no names.
        /// </summary>
        private void RemoveUsedNamesFromCommandCondition(object frameworkElement, ICollection<string> iCollection, bool isCaseSensitive)
        {
            ICollection<ICommandSource> commandSources = GetReplaceableCommandSources(frameworkElement);
            foreach (ICommandSource commandSource in commandSources)
            {
                DependencyObject element = commandSource as DependencyObject;
                if (element != null)
                {
                    string commandcondition = GetFunctionLinkCommandConditionExpression(element);
                    if (!string.IsNullOrEmpty(commandcondition))
                    {
                        RemoveUsedGenericNamesFromList(iCollection, commandcondition, isCaseSensitive);
                    }
                }
            }
        }
       
        /// <summary>
        /// Parses the string with the current generic-name component and takes each name found out
        /// of iCollection. A GNParseException from the parse is not caught here, so it propagates
        /// to the component that raised the removing event. Names not present in iCollection are
        /// ignored by Remove.
        /// </summary>
        private void RemoveUsedGenericNamesFromList(ICollection<string> iCollection, string stringWithGenericNames, bool isCaseSensitive)
        {
            ICollection<string> genericNamesFound = GenericNameHelper.ParseGenericNames(genericName, stringWithGenericNames);
            if (genericNamesFound != null)
            {
                if (isCaseSensitive)
                {
                    foreach (string gnfound in genericNamesFound)
                    {
                        iCollection.Remove(gnfound);
                    }
                }
                else
                // Without case sensitivity, the matching names are searched by ignoring case and then removed.
                {
                    // Case-insensitive matches are gathered first and removed afterwards, because
                    // removing from iCollection while enumerating it would invalidate the
                    // enumerator. Example: found "Tank1" with iCollection {"TANK1", "Pump"}
                    // removes only "TANK1".
                    List<string> matchegGN = new List<string>();
                    foreach (string gnfound in genericNamesFound)
                    {
                        foreach (string found in iCollection)
                        {
                            if (gnfound.Equals(found, StringComparison.OrdinalIgnoreCase))
                            {
                                matchegGN.Add(found);
                            }
                        }
                    }

                    foreach (string removeGN in matchegGN)
                    {
                        iCollection.Remove(removeGN);
                    }
                }
            }
        }

        private void OnGenericNameChanged(object sender, GenericNameChangedEventArgs args)
        {
            // Only function-and-parameter strings are rewritten on rename. Conditions are not
            // touched by this handler.
            UpdateGenericNameChanged(args.Component, args.OldGenericName, args.NewGenericName, args.IsCaseSensitive);
        }

        /// <summary>
        /// Each source's parameter string is passed through GetUpdatedGenericName. The result is
        /// saved with the same provider only when the text actually changed, so a rename that
        /// matches nothing leaves the command information as it was.
        /// </summary>
        private void UpdateGenericNameChanged(object component, string oldGenericName, string newGenericName, bool isCaseSensitive)
        {
            ICollection<ICommandSource> commandSources = GetReplaceableCommandSources(component);
            foreach (ICommandSource commandSource in commandSources)
            {
                FunctionLinkControlCommandParameter commandParameter = commandSource.CommandParameter as FunctionLinkControlCommandParameter;
                if (commandParameter != null && !string.IsNullOrEmpty(commandParameter.FunctionAndParameter))
                {
                    string updatedParameterString = GetUpdatedGenericName(
                            commandParameter.FunctionAndParameter,
                            oldGenericName,
                            newGenericName,
                            isCaseSensitive);
                    if (!updatedParameterString.Equals(commandParameter.FunctionAndParameter))
                    {
                        SaveCommandInformation(commandSource, commandParameter.Provider, updatedParameterString);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every occurrence of the old name with the new one. Names are parsed once from
        /// the original text and sorted in descending order, so a longer name sharing a prefix
        /// ("Tank10") claims its positions before a shorter one ("Tank1"). Each parsed name equal
        /// to the old name under the chosen comparison triggers a fresh index table built from the
        /// current text. In the case-insensitive mode several spellings, e.g. "tank1" and "TANK1",
        /// can each match, which is why the table is rebuilt inside the loop.
        /// </summary>
        private string GetUpdatedGenericName(string stringWithGenericNames, string oldGenericName,
            string newGenericName, bool isCaseSensitive)
        {
            StringBuilder genericNamesHolder = new StringBuilder(stringWithGenericNames);
            List<string> sortedGenericNames = GetSortedGenericNames(stringWithGenericNames);

            // Can be negative or zero. Example: renaming "Tank10" to "T1" gives -4, so each later
            // occurrence moves four characters to the left after the earlier replacements.
            int lengthDifference = newGenericName.Length - oldGenericName.Length;


            //Search for GN and replace all values within the parameter, using precomputed list of sorted generic names
            foreach (string actualGNName in sortedGenericNames)
            {
                StringComparison strComparison = isCaseSensitive ? StringComparison.CurrentCulture :
                                                                  StringComparison.CurrentCultureIgnoreCase;
                if (oldGenericName.Equals(actualGNName, strComparison))
                {
                    // Built on the text as it stands now, including replacements already made for
                    // earlier matching spellings, so its positions line up with
                    // genericNamesHolder.
                    Dictionary<string, List<int>> genericNameLocation = GetGenericNameIndexTable(
                            genericNamesHolder.ToString(),
                            sortedGenericNames);

                    List<int> genericNameIndex = genericNameLocation[actualGNName];
                    for (int i = 0; i < genericNameIndex.Count; i++)
                    {
                        int index = genericNameIndex[i];
                        // The table holds positions from before this loop's edits, in ascending
                        // order. Each earlier replacement shifts the rest by lengthDifference.
                        // Example: "Tank1+Tank1", "Tank1" to "Valve2", difference 1: positions 0
                        // and 6 become 0 and 7, giving "Valve2+Valve2".
                        int newIndex = i * lengthDifference;
                        genericNamesHolder.Remove(index + newIndex, oldGenericName.Length);
                        genericNamesHolder.Insert(index + newIndex, newGenericName);
                    }
                }
            }

            return genericNamesHolder.ToString();
        }


        /// <summary>
        /// Maps each name to the start positions it owns in the text. A position claimed by an
        /// earlier name in the list is skipped for later ones, and alreadyFoundIndexes stores the
        /// claimed length so the scan can jump past that match. Example: "Tank10*Tank1" with
        /// ["Tank10", "Tank1"] gives Tank10 at [0]. Tank1 first hits 0, which is claimed, jumps by
        /// 6, finds 7, and gets [7].
        /// </summary>
        private Dictionary<string, List<int>> GetGenericNameIndexTable(string stringWithGenericNames, List<string> sortedGenericNames)
        {
            Dictionary<string, List<int>> genericNameTable = new Dictionary<string, List<int>>();
            Dictionary<int, int> alreadyFoundIndexes = new Dictionary<int, int>();
            foreach (string gn in sortedGenericNames)
            {
                List<int> indexTable = new List<int>();
                // Requires the names to be distinct, because Dictionary.Add throws on a repeated
                // key.
                genericNameTable.Add(gn, indexTable);

                int foundIndex = 0;
                do
                {
                    // The scan ends when IndexOf returns -1. After a hit, foundIndex advances by
                    // the match length, so it never passes the end of the text.
                    foundIndex = stringWithGenericNames.IndexOf(gn, foundIndex);
                    if (foundIndex > -1)
                    {
                        if (!alreadyFoundIndexes.ContainsKey(foundIndex))
                        {
                            indexTable.Add(foundIndex);
                            alreadyFoundIndexes.Add(foundIndex, gn.Length);
                            foundIndex = foundIndex + gn.Length;
                        }
                        else
                        {
                            foundIndex += alreadyFoundIndexes[foundIndex];
                        }
                    }
                } while (foundIndex > -1);
            }

            return genericNameTable;
        }

        /// <summary>
        /// Returns the parsed names in descending sort order for GetUpdatedGenericName. On a
        /// GNParseException the list is still empty, because the parse fails before any name is
        /// copied. The caller then returns the text unchanged and no save happens.
        /// </summary>
        private List<string> GetSortedGenericNames(string stringWithGenericNames)
        {
            List<string> allGenericNames = new List<string>();
            try
            {
                ICollection<string> genericNamesUsed = GenericNameHelper.ParseGenericNames(genericName, stringWithGenericNames);
                foreach (string gn in genericNamesUsed)
                {
                    allGenericNames.Add(gn);
                }
                // Sort followed by Reverse gives descending order, which places a name after any
                // longer name that starts with it.
                allGenericNames.Sort();
                allGenericNames.Reverse();
            }
            catch (GNParseException)
            {
                //It's okay if the generic name parameter is in bad format.
                //Continuing by returning the current data.
            }

            return allGenericNames;
        }

        #endregion

        #region IFunctionLink Members

        /// <summary>
        /// Registers the command condition to a command's source.
        /// </summary>
        /// <param name="component">The command source component to register the command condition.</param>
        /// <param name="condition">The command condition to register.</param>
        /// <remarks>
        /// The command condition is a string that can contain plain text, generic names or a combination of the two.
        /// </remarks>
        public override void RegisterCommandCondition(ICommandSource component, string condition)
        {
            // The base registration runs first, then the condition is parsed for generic names,
            // then the expression is stored on the source. The parse result is discarded; the call
            // only makes a malformed condition fail before anything is stored.
            base.RegisterCommandCondition(component, condition);
            if (genericName != null && !string.IsNullOrEmpty(condition))
            {
                GenericNameHelper.ParseGenericNames(genericName, condition);
            }

            DependencyObject dobject = component as DependencyObject;
            if (dobject != null)
            {
                // Goes through the property descriptor. In design mode the coerce callback then
                // moves the data-link registration, and the change callback recomputes the execute
                // flag.
                UpdateCommandConditionExpression(dobject, condition);
            }
        }

        /// <summary>
        /// Moves a condition's data-link registration from oldCondition to newCondition. The
        /// data-link target is the source's container when one is set, otherwise the element, while
        /// the property path is always computed from the element. An empty path means the element
        /// could not be placed in an indexable collection, and nothing is registered. A new
        /// condition that is empty only unregisters the old one. Nothing happens when no data link
        /// is set.
        /// </summary>
        private void RegisterCommandToDataLink(FrameworkElement element, string oldCondition, string newCondition)
        {
            Logger.Instance.Trace("FunctionLinkControl.RegisterCommandToDataLink(FrameworkElement, string, string) - Entry");

            FrameworkElement commandSource = element;
            FrameworkElement commandSourceContainer = GetCommandSourceContainer(element) as FrameworkElement;
            if (commandSourceContainer != null)
            {
                commandSource = commandSourceContainer;
            }

            if (dataLink != null)
            {
                try
                {                 
                    string command = GetCommandConditionPropertyPath(element);
                    if (!string.IsNullOrEmpty(command))
                    {
                        // The old condition is unregistered before the new one is registered, so a
                        // source never holds two set actions for the same path after a change.
                        dataLink.UnregisterSetAction(
                        commandSource,
                        oldCondition,
                        GetCommandConditionPropertyPath(element),
                        true,
                        true);

                        if (!string.IsNullOrEmpty(newCondition))
                        {
                            Logger.Instance.Trace(string.Format("Registering to DataLink condition: {0}", newCondition));
                            dataLink.RegisterSetAction(
                            commandSource,
                            newCondition,
                            GetCommandConditionPropertyPath(element),
                            true,
                            true);
                        }
                    }
                    else
                    {
                        Logger.Instance.Error("FunctionLink component does not support collections does not have indexers when registering conditions.");
                    } 
                }
                catch (DataLinkValidationException ex)
                {
                    Logger.Instance.Debug(ex.Message);
                    // "throw;" rethrows with the original stack after logging, so callers such as
                    // SetValue see the data-link exception unchanged.
                    throw;
                }
                catch (InvalidOperationException ex)
                {
                    Logger.Instance.Debug(ex.Message);
                    throw;
                }
            }

            Logger.Instance.Trace("FunctionLinkControl.RegisterCommandToDataLink(FrameworkElement, string, string) - Exit");
        }

        /// <summary>
        /// Builds the data-link path of an element's condition property. Without a container the
        /// path is the bare attached-property name. With a container, the container's
        /// CommandSourcePathAttribute names the property holding its sources. A path is produced
        /// only when that property's type implements ICollection and the element is found in it,
        /// e.g. index 1 in "Items" gives
        /// "Items[1].FunctionLinkControl.FunctionLinkCommandCondition". In every other case the
        /// result is empty.
        /// </summary>
        private string GetCommandConditionPropertyPath(FrameworkElement element)
        {
            string conditionPath = string.Empty;
            object container = GetCommandSourceContainer(element);
            if (container != null)
            {
                CommandSourcePathAttribute attribute = FunctionLinkHelper.GetCommandSourcePathAttribute(container);
                string propertyPath = attribute.CommandSourcePropertyPath;
                if (!string.IsNullOrEmpty(propertyPath))
                {
                    Type cmdSourceType = FunctionLinkHelper.GetCommandSourcePropertyPathType(container, propertyPath);
                    // Checks by interface name, so any type implementing the non-generic
                    // ICollection qualifies. A property whose type does not implement it leaves
                    // the path empty.
                    if (cmdSourceType.GetInterface(typeof(ICollection).FullName) != null)
                    {
                        int elementInde = FunctionLinkHelper.GetElementIndexInCollection(container, propertyPath, element);
                        if (elementInde > -1)
                        {
                            conditionPath = string.Format("{0}[{1}].{2}", propertyPath, elementInde, CommandConditionPropertyName);
                        }
                    }

                }
            }
            else
            {
                conditionPath = CommandConditionPropertyName;
            }

            return conditionPath;
           
        }
        
        #endregion
        
        #region FunctionLinkComponent Members

        /// <summary>
        /// Called when the FunctionLinkCommand is being queried if it can execute.
        /// </summary>
        /// <param name="sender">The command source.</param>
        /// <param name="e">The <see cref="CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        protected override void OnFunctionLinkCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Execution is refused when the parameter is not a
            // FunctionLinkControlCommandParameter. Otherwise the attached boolean flag of the
            // parameter's command source decides. When that source is not a DependencyObject the
            // answer stays true.
            Logger.Instance.Trace("FunctionLinkControl.OnFunctionLinkCommandCanExecute(object, CanExecuteRoutedEventArgs) - Entry");

            FunctionLinkControlCommandParameter commandParameter = e.Parameter as FunctionLinkControlCommandParameter;
            e.CanExecute = commandParameter != null;

            if (e.CanExecute)
            {
                DependencyObject commandSource = commandParameter.GetCommandSource() as DependencyObject;
                if (commandSource != null)
                {
                    e.CanExecute = GetFunctionLinkCommandCondition(commandSource);
                    Logger.Instance.Debug(string.Format("Function link can execute: {0}", e.CanExecute));
                }
            }
            Logger.Instance.Trace("FunctionLinkControl.OnFunctionLinkCommandCanExecute(object, CanExecuteRoutedEventArgs) - Exit");
        }

        /// <summary>
        /// Called when the FunctionLinkCommand is being executed.
        /// </summary>
        /// <param name="sender">The command source.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected override void OnFunctionLinkCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // A parse failure in the parameter string is logged and ends the call silently, with
            // no event and no execution. On success PreExecuteEvent is raised before the
            // ExecutionArgs are built. The args carry the parsed names (null when there is no
            // generic-name component or no text) and the context from GetGenericNameContext.
            Logger.Instance.Trace("FunctionLinkControl.OnFunctionLinkCommandExecuted(object, ExecutedRoutedEventArgs) - Entry");

            FunctionLinkControlCommandParameter commandParameter = e.Parameter as FunctionLinkControlCommandParameter;
            UIElement element = commandParameter.GetCommandSource() as UIElement;
            string fullparamlen = commandParameter.FunctionAndParameter;            
            bool isValid = true;
            ICollection<string> usedGenericNames = null;
            if (genericName != null && !string.IsNullOrEmpty(fullparamlen))
            {
                try
                {
                    usedGenericNames = GenericNameHelper.ParseGenericNames(genericName, fullparamlen);
                }
                catch (GNParseException ex)
                {
                    Logger.Instance.Debug(ex.Message);
                    isValid = false;
                }
            }
            if (isValid)
            {
                RaisePreExecuteEvent(element);

                ExecutionArgs args = new ExecutionArgs(usedGenericNames, GetGenericNameContext(element));
                
                // In debug mode nothing is executed. Sources other than GraphicFileCommandSource
                // show their parameter text with names resolved against the context, and a
                // GraphicFileCommandSource shows nothing at all.
                if (element != null && element != null &&
                    WPGD.GetIsInDebugMode(element))
                {
                    if (!(element is GraphicFileCommandSource))
                    {
                        string result = fullparamlen;
                        // Resolution needs both a context and at least one parsed name. Otherwise
                        // the raw parameter text is shown as written.
                        if (args.GenericNameContext != null && (args.GenericNames != null && args.GenericNames.Count>0))
                        {
                            Dictionary<string,string> resolvedGN = genericName.ResolveGN(args.GenericNameContext,usedGenericNames);
                            result = FunctionLinkHelper.ResolveGenericNames(fullparamlen, resolvedGN);
                        }
                        MessageBox.Show(result, Common.Properties.Resources.FunctionLinkMessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    // Hands the provider name, the raw parameter text and the parsed names to the
                    // base Execute.
                    base.Execute(commandParameter.Provider, fullparamlen, args);
                }
            }

            Logger.Instance.Trace("FunctionLinkControl.OnFunctionLinkCommandExecuted(object, ExecutedRoutedEventArgs) - Exit");
        }

        /// <summary>
        /// Chooses the object against which generic names resolve. For a GraphicFileCommandSource
        /// it is the generic-name component itself, or null when that component is not a UIElement.
        /// For a source with a container it is the container as a UIElement, otherwise null. For
        /// any other source it is the source itself. A null source gives null.
        /// </summary>
        private object GetGenericNameContext(UIElement commandSource)
        {            
            object genericNamecontext = null;
            if (commandSource != null)
            {               
                DependencyObject commandsourcecontainer = GetCommandSourceContainer(commandSource) as DependencyObject;
                if (commandSource is GraphicFileCommandSource)
                {
                    genericNamecontext = genericName as UIElement;
                }
                else if (commandsourcecontainer != null)
                {
                    genericNamecontext = commandsourcecontainer as UIElement;
                }
                else
                {
                    genericNamecontext = commandSource;
                }
            }
            return genericNamecontext;
        }



        void RaisePreExecuteEvent(UIElement commandSource)
        {
            // The null check covers the case with no subscribers. Handlers receive this instance
            // as sender and the command source, which may be null, in the args.
            if (PreExecuteEvent != null)
            {
                PreExecuteEvent(this, new PreExecuteEventArgs(commandSource));
            }
        }

        /// <summary>
        /// Called when a parameter is being validated as the link is being edited.
        /// </summary>
        /// <param name="sender">The object invoking the event.</param>
        /// <param name="e">The <see cref="ValidateParameterEventArgs"/> instance containing the event data.</param>
        protected override void OnValidateParameter(object sender, ValidateParameterEventArgs e)
        {            
            // The base validation runs first, and the generic-name check only runs on a parameter
            // the base accepted. A parse failure marks it invalid and copies the exception message
            // into e.ErrorMessage for the editor.
            base.OnValidateParameter(sender, e);

            if (e.IsValid && genericName != null && !string.IsNullOrEmpty(e.FunctionAndParameter))
            {
                try
                {
                    GenericNameHelper.ParseGenericNames(genericName, e.FunctionAndParameter);
                }
                catch (GNParseException ex)
                {
                    e.IsValid = false;
                    e.ErrorMessage = ex.Message;
                    Logger.Instance.Debug(ex.Message);
                }
            }
        }

        #endregion

        /// <summary>
        /// Updates the registered generic names to generic name components.
        /// </summary>
        /// <param name="component">The command source component.</param>
        public void UpdateRegisteredGenericNames(ICommandSource component)
        {
            // Throws if this instance is disposed and rejects a null component before anything
            // else. Registration then needs a generic-name component, a
            // FunctionLinkCommandParameter and a UIElement source; if any one is missing, the call
            // does nothing.
            base.CheckDisposedState();

            FunctionLinkHelper.CheckNotNull(component, "component");

            if (genericName != null)
            {
                FunctionLinkCommandParameter commandParameter = component.CommandParameter as FunctionLinkCommandParameter;
                UIElement element = component as UIElement;
                if (commandParameter != null && element != null)
                {
                    GenericNameHelper.RegisterGenericNames(
                            this,
                            genericName,
                            element,
                            commandParameter.FunctionAndParameter);
                }
            }
        }

        /// <summary>
        /// Updates the registered command conditions to registered command source.
        /// </summary>
        /// <param name="component">The command source component.</param>
        public void UpdateRegisteredCommandConditions(ICommandSource component)
        {
            // Re-registers an existing condition. The expression is cleared first so the following
            // write is a real change from empty to the condition, which lets the coerce callback
            // register it with the data link again. Writing the same value twice would not raise a
            // change notification.
            base.CheckDisposedState();

            DependencyObject element = component as DependencyObject;
            if (element != null)
            {
                string commandCondition = GetFunctionLinkCommandConditionExpression(element);
                if (!string.IsNullOrEmpty(commandCondition))
                {
                    SetFunctionLinkCommandConditionExpression(element, string.Empty);
                    RegisterCommandCondition(component, commandCondition);
                }
            }
        }

        /// <summary>
        /// The expression is written through the TypeDescriptor property so descriptor-level
        /// handling applies. When no descriptor with that name is found, the attached value is
        /// cleared and the lookup is retried.
        /// </summary>
        private void UpdateCommandConditionExpression(DependencyObject element, string condition)
        {
            PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(element);
            PropertyDescriptor property = properties.Find(CommandConditionExpressionPropertyName, false);
            if (property != null)
            {
                property.SetValue(element, condition);
            }
            else
            {
                SetFunctionLinkCommandConditionExpression(element, string.Empty);
                UpdateCommandConditionExpression(element, condition);
            }
        }

        #region GraphicSystemComponent Members

        /// <summary>
        /// Creates the save strategy.
        /// </summary>
        /// <returns>An instance of the save strategy.</returns>
        protected override IFunctionLinkSaveStrategy CreateSaveStrategy()
        {
            // Strategy used when the function-and-parameter string is persisted with type
            // descriptors.
            return new FunctionAndParameterSaveStrategy(this);
        }

        protected override IFunctionLinkSaveStrategy CreateSaveStrategyWithNoTypeDesc()
        {
            // Counterpart of CreateSaveStrategy for saving without type descriptors.
            return new FunctionAndParameterSaveNoTypeDesc(this);

        }

        /// <summary>
        /// Creates the component binding strategy.
        /// </summary>
        /// <returns>An instance of the component binding strategy.</returns>
        protected override IFunctionLinkBindingStrategy CreateBindingStrategy(object component)
        {
            // A new binding strategy is created per component, tied to this link and that
            // component.
            return new GraphicSystemBindingStrategy(this, component);
        }

        /// <summary>
        /// Gets the command sources that are associated with the specifed component.
        /// </summary>
        /// <param name="component">The component to check.</param>
        /// <returns>A collection of command sources that are associated with the specified component.</returns>
        public ICollection GetCommandSources(object component)
        {
            // Throws if disposed or if the component is null. Entries of the returned collection
            // can be command sources, collections of them or nested containers, which
            // GetReplaceableCommandSources unpacks.
            base.CheckDisposedState();
            FunctionLinkHelper.CheckNotNull(component, "component");

            return SingletonProvider<CommandSourceSearchEngineManager>.Instance.GetCommandSources(component);
        }

        /// <summary>
        /// Returns the string of the functionlink with the command condition replaced by
        /// generic names.
        /// </summary>
        /// <param name="component">The command source component.</param>
        /// <returns>A collection of <see cref="string"/> hold expression and function and parameter.</returns>
        public override IList<string> GetReplaceableParameterString(ICommandSource component)
        {
            // Builds the replaceable-parameter list. Element 0 is always the condition expression,
            // empty when the source is not a DependencyObject. The provider's replaceable parts
            // follow it. SetReplaceableParameterString relies on this layout and strips element 0
            // before handing the rest to the provider.
            base.CheckDisposedState();
            Logger.Instance.Trace("FunctionLinkControl.GetReplaceableParameterString(ICommandSource) - Entry");
            
            FunctionLinkHelper.CheckNotNull(component, "component");

            IList<string> functionLinkParameters = new List<string>();

            string condition = string.Empty;
            DependencyObject element = component as DependencyObject;
            if (element != null)
            {
                condition = GetFunctionLinkCommandConditionExpression(element);
            }
            functionLinkParameters.Add(condition);

            FunctionLinkControlCommandParameter commandParameter = component.CommandParameter as FunctionLinkControlCommandParameter;

            if (commandParameter != null && !string.IsNullOrEmpty(commandParameter.Provider))
            {
                IFunctionDesignProvider designProvider = GetFunctionUI(commandParameter.Provider);
                if (designProvider != null)
                {
                    // The design provider is shared, so its current string is saved, swapped for
                    // this source's string while it is queried, and restored. This leaves the
                    // provider's state as it was before the call.
                    string funcAndParam = designProvider.GetFunctionAndParameterString();
                    designProvider.SetFunctionAndParameterString(commandParameter.FunctionAndParameter);
                    IList<string> replaceableParams = designProvider.GetReplaceableParameterString();
                    designProvider.SetFunctionAndParameterString(funcAndParam);

                    if (replaceableParams != null)
                    {
                        foreach (string param in replaceableParams)
                        {
                            functionLinkParameters.Add(param);
                        }
                    }
                }
            }
            Logger.Instance.Trace("FunctionLinkControl.GetReplaceableParameterString(ICommandSource) - Exit");

            return functionLinkParameters;
        }

        /// <summary>
        /// Sets the replaceable parameters specified by using generic names on the command source.
        /// </summary>
        /// <param name="component">The <see cref="ICommandSource"/> command source component.</param>
        /// <param name="parameters">The parameter list containing the listing of parameters to replace with generic names.</param>
        public override void SetReplaceableParameterString(ICommandSource component, IList<string> parameters)
        {
            // An empty list changes nothing and raises no events. Otherwise ReplaceStarted and
            // ReplaceEnded bracket the work; if a branch throws, ReplaceEnded is not raised. A
            // GraphicFileCommandSource is checked first, then a source with a container, and any
            // other source is handled directly.
            base.CheckDisposedState();
            Logger.Instance.Trace("FunctionLinkControl.GetReplaceableParameterString(ICommandSource, IList<string>) - Entry");
            
            FunctionLinkHelper.CheckNotNull(component, "component");
            FunctionLinkHelper.CheckNotNull(parameters, "parameters");

            if (parameters.Count > 0)
            {
                OnReplaceStarted(EventArgs.Empty);
                DependencyObject element = component as DependencyObject;
                if (component is GraphicFileCommandSource)
                {
                    OnReplacingWindowLinks(component as GraphicFileCommandSource, parameters);
                }
                else if (element != null && GetCommandSourceContainer(element) != null)
                {
                    OnReplacingGenericCommandSource(component, parameters);
                }
                else
                {
                    OnReplacingICommandSource(component, parameters);
                }
                OnReplaceEnded(EventArgs.Empty);
            }
            Logger.Instance.Trace("FunctionLinkControl.GetReplaceableParameterString(ICommandSource, IList<string>) - Exit");
        }

        /// <summary>
        /// Handles a source held in a container's collection. Edits are never made on the live
        /// collection: it is cloned, the item at the source's position value is edited, and the
        /// clone is written back through the container's property descriptor. The condition is
        /// replaced only when it differs from the current one. The remaining parameters go through
        /// the design provider and are saved into a second fresh clone.
        /// </summary>
        private void OnReplacingGenericCommandSource(ICommandSource component, IList<string> parameters)
        {
            DependencyObject container = GetCommandSourceContainer(component as DependencyObject) as DependencyObject;
            CommandSourcePathAttribute containerCmdSrcAttribute = FunctionLinkHelper.GetCommandSourcePathAttribute(container);
            ICollection cmdSource = GetCommandSource(container);
            // The position is read through the attribute's PositionPropertyPath and is the key
            // used to find the same item in each cloned collection.
            int position = FunctionLinkHelper.GetCommandSourcePositionValue(component,
                containerCmdSrcAttribute.PositionPropertyPath);

            if (component is DependencyObject)
            {
                string expression = parameters[0];
                string oldExpression = GetFunctionLinkCommandConditionExpression(component as DependencyObject);
                if (!expression.Equals(oldExpression) && cmdSource is ICloneable)
                {
                    ICollection newCollection = (cmdSource as ICloneable).Clone() as ICollection;
                    ICommandSource selectedCmdSource = GetSelectedCommandSource(container, newCollection, position);
                        // GetSelectedCommandSource has already set the item's container, design
                        // mode and link, so this write reaches the data link through the coerce
                        // callback.
                        RegisterCommandCondition(selectedCmdSource, expression);
                    UpdateAttachedCollection(container, newCollection);
                }        
            }
            
            FunctionLinkControlCommandParameter commandParameter = component.CommandParameter as FunctionLinkControlCommandParameter;
            if (commandParameter != null && !string.IsNullOrEmpty(commandParameter.Provider))
            {
                IFunctionDesignProvider designProvider = GetFunctionUI(commandParameter.Provider);
                if (designProvider != null)
                {
                    string oldDesignProviderString = designProvider.GetFunctionAndParameterString();
                    designProvider.SetFunctionAndParameterString(commandParameter.FunctionAndParameter);

                    List<string> designInputs = new List<string>();
                    foreach (string item in parameters)
                    {
                        designInputs.Add(item);
                    }
                    // Drops the condition at index 0; the caller has already checked that the list
                    // is not empty.
                    designInputs.RemoveAt(0);
                    designProvider.SetReplaceableParameterString(designInputs);
                    if (container != null && containerCmdSrcAttribute != null)
                    {
                        ICollection cmdSrcCol = GetCommandSource(container);
                        if (cmdSrcCol is ICloneable)
                        {
                            ICollection newCollection = (cmdSrcCol as ICloneable).Clone() as ICollection;
                            ICommandSource selectedCmdSource = GetSelectedCommandSource(container, newCollection, position);
                            SaveCommandInformation(selectedCmdSource, commandParameter.Provider, designProvider.GetFunctionAndParameterString());
                            UpdateAttachedCollection(container, newCollection);

                            ICommandSource propPageCommSrc = GetPropertyPageComponent(designProvider as DependencyObject) as GraphicFileCommandSource;
                            int propPagecmdSrcPos = FunctionLinkHelper.GetCommandSourcePositionValue(propPageCommSrc, containerCmdSrcAttribute.PositionPropertyPath);
                            // When the property page shows a different item of the container, the
                            // provider's previous string is restored so the page keeps showing its
                            // own link rather than the one just edited.
                            if (propPageCommSrc != null && position != propPagecmdSrcPos)
                            {
                                designProvider.SetFunctionAndParameterString(oldDesignProviderString);
                            }
                        }
                    }
                }
            }           
        }


        /// <summary>
        /// Handles a window-link source on the designer canvas of this component. The provider
        /// applies the replaceable parameters and the result is saved. When saving replaced the
        /// source's CommandParameter object, the canvas collection is set directly to the clone
        /// taken before saving, then the clone taken after saving is assigned through the property
        /// descriptor. The descriptor assignment therefore goes from the earlier list to the later
        /// one.
        /// </summary>
        private void OnReplacingWindowLinks(GraphicFileCommandSource component, IList<string> parameters)
        {
            FunctionLinkControlCommandParameter commandParameter = component.CommandParameter as FunctionLinkControlCommandParameter;
            if (commandParameter!=null && !string.IsNullOrEmpty(commandParameter.Provider))
            {
                IFunctionDesignProvider designProvider = GetFunctionUI(commandParameter.Provider);
                if (designProvider != null)
                {
                    string oldDesignProviderString = designProvider.GetFunctionAndParameterString();
                    designProvider.SetFunctionAndParameterString(commandParameter.FunctionAndParameter);

                    List<string> designInputs = new List<string>();
                    foreach (string item in parameters)
                    {
                        designInputs.Add(item);
                    }
                    designInputs.RemoveAt(0);
                    designProvider.SetReplaceableParameterString(designInputs);

                    IDesignerSurface surface = DesignerManager.Instance.GetDesigner(this);
                    Canvas canvas = surface.RootCanvas;
                   // Cloned before SaveCommandInformation runs, so this clone reflects the
                   // collection as it stood before the save.
                   GraphicFileCommandSourceCollection cmdList = GraphicFileCommandSourceCollection.GetSource(canvas).Clone() as GraphicFileCommandSourceCollection;
                    SaveCommandInformation(component,commandParameter.Provider,designProvider.GetFunctionAndParameterString());

                    //Refresh the Page to point to the new generated canvas
                    if (
                        ! ReferenceEquals(
                                            commandParameter, 
                                            component.CommandParameter))
                    {
                        GraphicFileCommandSourceCollection propotypeWindowLinks = GraphicFileCommandSourceCollection.GetSource(canvas).Clone() as GraphicFileCommandSourceCollection;  
                        GraphicFileCommandSourceCollection.SetSource(canvas, cmdList);
                        PropertyDescriptorCollection cans = System.ComponentModel.TypeDescriptor.GetProperties(canvas);
                        PropertyDescriptor wcs = cans.Find("GraphicFileCommandSourceCollection.Source", false);
                        // A read-only descriptor only logs a trace, and the canvas keeps the
                        // pre-save clone set just above.
                        if (!wcs.IsReadOnly)
                        {                            
                            wcs.SetValue(canvas, propotypeWindowLinks);
                        }
                        else
                        {
                            Logger.Instance.Trace("@Cannot set value on GraphicFileCommandSourceCollection.Source, the property is readonly");
                        }
                    }
                    DependencyObject designProviderDO = designProvider as DependencyObject;
                 if (designProviderDO!=null)
                    {
                        GraphicFileCommandSource cmdpropertppage = GetPropertyPageComponent(designProviderDO) as GraphicFileCommandSource;
                        // The provider's previous string is restored when the property page shows
                        // a window link at another position, so the page is not left showing this
                        // source's parameters.
                        if (cmdpropertppage != null && component.Position != cmdpropertppage.Position)
                            designProvider.SetFunctionAndParameterString(oldDesignProviderString);

                    }                
                }
            }
        }

        /// <summary>
        /// Handles a source with no container. The condition at index 0 is registered even when it
        /// is unchanged. The rest of the list goes through the design provider and is saved on the
        /// source. The provider's old string is restored when the property page belongs to a
        /// different object, compared by reference.
        /// </summary>
        private void OnReplacingICommandSource(ICommandSource component, IList<string> parameters)
        {
            RegisterCommandCondition(component, parameters[0]);

            FunctionLinkControlCommandParameter commandParameter = component.CommandParameter as FunctionLinkControlCommandParameter;
            if (commandParameter != null && !string.IsNullOrEmpty(commandParameter.Provider))
            {
                IFunctionDesignProvider designProvider = GetFunctionUI(commandParameter.Provider);
                if (designProvider != null)
                {
                    string oldDesignProviderString = designProvider.GetFunctionAndParameterString();
                    designProvider.SetFunctionAndParameterString(commandParameter.FunctionAndParameter);

                    List<string> designInputs = new List<string>();
                    foreach (string item in parameters)
                    {
                        designInputs.Add(item);
                    }

                    designInputs.RemoveAt(0);

                    designProvider.SetReplaceableParameterString(designInputs);
                    SaveCommandInformation(component, commandParameter.Provider, designProvider.GetFunctionAndParameterString());
                    DependencyObject designProviderDO = designProvider as DependencyObject;
                    if (designProviderDO != null)
                    {
                        object propPageComp = GetPropertyPageComponent(designProviderDO);                        

                        if (propPageComp != null && (propPageComp !=component ))
                        {                            
                            designProvider.SetFunctionAndParameterString(oldDesignProviderString);                                
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a collection back to the container's command-source property found through its
        /// CommandSourcePathAttribute. When the collection is cloneable, a further Clone of it is
        /// assigned rather than the instance the caller edited. A read-only property is logged and
        /// skipped.
        /// </summary>
        private void UpdateAttachedCollection(DependencyObject container, ICollection newCollection)
        {
            CommandSourcePathAttribute containAttribute = FunctionLinkHelper.GetCommandSourcePathAttribute(container);
            PropertyDescriptorCollection propertyPool = System.ComponentModel.TypeDescriptor.GetProperties(container);
            PropertyDescriptor cmdSrcProperties = propertyPool.Find(containAttribute.CommandSourcePropertyPath, false);
            if (!cmdSrcProperties.IsReadOnly)
            {
                ICollection value = newCollection;
                if (newCollection is ICloneable)
                {
                    value = (newCollection as ICloneable).Clone() as ICollection;
                }
                
                cmdSrcProperties.SetValue(container, value);
            }
            else
            {
                Logger.Instance.Trace(string.Format("@Cannot set value on {0}, the property is readonly", containAttribute.CommandSourcePropertyPath));
            }
        }

        /// <summary>
        /// Takes the first entry that the search engine returns for the container and casts it to
        /// ICollection; the result is null when that entry is not a collection. The Trace.Assert
        /// states that at least one entry is expected.
        /// </summary>
        private ICollection GetCommandSource(DependencyObject component)
        {
            ICollection cmdSource = GetCommandSources(component);
            IEnumerator cmdEnumerator = cmdSource.GetEnumerator();
            System.Diagnostics.Trace.Assert(cmdEnumerator.MoveNext());
            ICollection result = cmdEnumerator.Current as ICollection;
            return result; 
        }

        /// <summary>
        /// Returns the first command source whose position value equals position, or null when none
        /// matches. Before it is returned, the item gets its container, the container's designer
        /// surface when one exists, design mode and this link. This is what makes a later
        /// expression write on the clone pass the design-mode and link checks in the coerce
        /// callback.
        /// </summary>
        private ICommandSource GetSelectedCommandSource(DependencyObject container, ICollection collection, int position)
        {            
            ICommandSource cmdSource = null;
            CommandSourcePathAttribute enclosingAttribute = FunctionLinkHelper.GetCommandSourcePathAttribute(container);
            foreach (object source in collection)
            {
                if (source is ICommandSource && FunctionLinkHelper.GetCommandSourcePositionValue(source, enclosingAttribute.PositionPropertyPath) == position)
                {
                    DependencyObject sourceDO = source as DependencyObject;
                    if (sourceDO != null)
                    {
                        SetCommandSourceContainer(sourceDO, container);

                        if (DesignerManager.Instance.HasDesigner(container))
                        {
                            IDesignerSurface designer = DesignerManager.Instance.GetDesigner(container);
                            GraphicFileCommandSource.SetDesignerSurface(sourceDO, designer);
                        }

                        DesignerProperties.SetIsInDesignMode(sourceDO, true);
                        SetFunctionLink(sourceDO, this);
                    }

                    cmdSource = source as ICommandSource;
                    break;
                }
            }
            return cmdSource;
        }
        #endregion

        #region IFunctionLink Members

        /// <summary>
        /// Raises the <see cref="ReplaceStarted"/> event.
        /// </summary>
        /// <param name="e">The instance of the <see cref="EventArgs"/> containing the event data.</param>
        protected virtual void OnReplaceStarted(EventArgs e)
        {
            if (ReplaceStarted != null)
            {
                // Handlers receive this instance as sender.
                ReplaceStarted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the <see cref="ReplaceEnded"/> event.
        /// </summary>
        /// <param name="e">The instance of the <see cref="EventArgs"/> containing the event data.</param>
        protected virtual void OnReplaceEnded(EventArgs e)
        {
            if (ReplaceEnded != null)
            {
                ReplaceEnded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the command sources that are associated to the specified component that provides
        /// generic functionality.
        /// </summary>
        /// <param name="source">The source component in which the command sources are to be searched.</param>
        /// <returns>A collection of command sources that is associated to the specified component.</returns>
        public override ICollection<ICommandSource> GetReplaceableCommandSources(object source)
        {
            // Throws if disposed. The base result is extended in place by the recursive search
            // below, so the returned collection holds both sets.
            base.CheckDisposedState();

            ICollection<ICommandSource> commandSources = base.GetReplaceableCommandSources(source);
            GetReplaceableCommandSources(source, commandSources);

            return commandSources;
        }

        /// <summary>
        /// Walks the search results depth-first. A Panel that is not the designer root stops the
        /// walk for that branch. Command sources are added directly. Items of a collection first
        /// get source as their container and are then searched in turn. Objects carrying a
        /// CommandSourcePathAttribute are searched as nested containers. The container stamps set
        /// here are what later code uses to find a source's container.
        /// </summary>
        private void GetReplaceableCommandSources(object source, ICollection<ICommandSource> foundCommandSources)
        {
            if (source is Panel)
            {               
                if (!(DesignerHelper.IsRoot(source)))
                {                    
                    Logger.Instance.Info("FunctionLink component does not supprt child Panels for command source search.");
                    return;                    
                }
              
            }
            ICollection bindings = GetCommandSources(source);
           
            foreach (object component in bindings)
            {
                ICommandSource commandSource = component as ICommandSource;
                if (commandSource != null)
                {
                    foundCommandSources.Add(commandSource);
                }
                else if (component is ICollection)
                {
                    foreach (object subComponent in (component as ICollection))
                    {
                        DependencyObject componentDependency = subComponent as DependencyObject;
                        if (componentDependency != null)
                        {
                            // Set even during a plain search, so simply calling
                            // GetReplaceableCommandSources changes CommandSourceContainer on those
                            // items.
                            SetCommandSourceContainer(componentDependency, source);
                        }
                        GetReplaceableCommandSources(subComponent, foundCommandSources);
                    }
                }
                else if (FunctionLinkHelper.GetCommandSourcePathAttribute(component) != null)
                {
                    GetReplaceableCommandSources(component, foundCommandSources);
                }
            }
        }

        /// <summary>
        /// Registers the default command condition which is inherited by nested usercontrol
        /// </summary>
        /// <param name="component">The command source component.</param>
        /// <param name="condition">The command condition to register.</param>
        /// <remarks>
        /// The command condition is a string that can contain plain text, generic names or a combination of the two.
        /// </remarks>
        public void RegisterDefaultCommandCondition(ICommandSource component, string condition)
        {
            // Same as RegisterCommandCondition, except that the expression is stored with SetValue
            // directly instead of through the property descriptor.
            base.RegisterCommandCondition(component, condition);
            if (genericName != null && !string.IsNullOrEmpty(condition))
            {
                GenericNameHelper.ParseGenericNames(genericName, condition);
            }
            DependencyObject dobject = component as DependencyObject;
            if (dobject != null)
            {
                SetFunctionLinkCommandConditionExpression(dobject, condition);
            }
        }

        #endregion

        /// <summary>
        /// Every fetch of a runtime provider also passes it the current view and, the first time it
        /// is seen, the generic-name component.
        /// </summary>
        protected override IFunctionRuntimeProvider GetRuntimeProvider(string provider)
        {
            IFunctionRuntimeProvider runtimeProvider = base.GetRuntimeProvider(provider);
            InjectSupportedInterfaces(runtimeProvider);
 
            return runtimeProvider;
        }

        /// <summary>
        /// Gets the associated Design-Time UI for the function selector.
        /// </summary>
        /// <param name="provider">The name of the provider where the design time user interface component is to retrieve.</param>
        /// <returns>A <see cref="IFunctionDesignProvider"/> implementation of the provider associated to the name.</returns>
        public IFunctionDesignProvider GetDesignTimeProvider(string provider)
        {
            // Returns whatever the base class repository holds for that name, with no injection of
            // view or generic names.
            return repository.GetDesignProvider(provider);
        }

        /// <summary>
        /// Records each provider that received the view, so ClearInjectedInterfaces can null it on
        /// Dispose. The Contains check keeps each provider in the list once.
        /// </summary>
        private List<IRequireGraphicView> providersThatRequiresGraphicViewList = new List<IRequireGraphicView>();
        /// <summary>
        /// Records each provider that received the generic-name component, for the same reason.
        /// </summary>
        private List<IRequireGenericName> providersThatResolveGenericName = new List<IRequireGenericName>();
        
        /// <summary>
        /// The view is reassigned on every call, so a provider always holds the latest view. The
        /// generic-name component is assigned only the first time a provider is seen, so that
        /// provider keeps it until ClearInjectedInterfaces runs.
        /// </summary>
        private void InjectSupportedInterfaces(IFunctionRuntimeProvider runtimeprovider)
        {
            IRequireGraphicView requireGraphicView = runtimeprovider as IRequireGraphicView;
            if (requireGraphicView != null)
            {
                requireGraphicView.CurrentView = graphicView;
                if (!providersThatRequiresGraphicViewList.Contains(requireGraphicView))
                {
                    providersThatRequiresGraphicViewList.Add(requireGraphicView);
                }
            }

            IRequireGenericName requireGenericName = runtimeprovider as IRequireGenericName;
            if (requireGenericName != null )
            {
                if(!providersThatResolveGenericName.Contains(requireGenericName))
                {
                    requireGenericName.GenericNameComponent = genericName;
                    providersThatResolveGenericName.Add(requireGenericName);
                }
            }

        }

        #region IRequireGraphicView Members

        /// <summary>
        /// Write-only; the value is only read by InjectSupportedInterfaces when a runtime provider
        /// is fetched.
        /// </summary>
        public IGraphicView CurrentView
        {
            set
            {
                graphicView = value;
            }
        }

        #endregion

        /// <summary>
        /// On explicit disposal each handler is detached through the setters, which unsubscribe
        /// from the generic-name and data-link events, and injected providers are cleared, before
        /// the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetGenericNameComponent(null);
                CurrentView = null;
                DataLinkComponent = null;
                ClearInjectedInterfaces();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nulls the view and the generic-name component on every provider that received them, then
        /// empties both lists so a second call does nothing.
        /// </summary>
        private void ClearInjectedInterfaces()
        {   
            foreach (IRequireGraphicView providerinstance in providersThatRequiresGraphicViewList)
            {
                providerinstance.CurrentView = null;
            }
            providersThatRequiresGraphicViewList.Clear();

            foreach (IRequireGenericName providerinstance in providersThatResolveGenericName)
            {
                providerinstance.GenericNameComponent = null;            
            }
            providersThatResolveGenericName.Clear();
        }


        /// <summary>
        /// Rebuilds every condition registration for a container. Without a data link it does
        /// nothing. Otherwise all conditions of the container are dropped, then each source with a
        /// non-empty expression is registered again. The container is stamped on each source first,
        /// because the property path is computed from that container link.
        /// </summary>
        public void FlushAndReregisterConditions(object containerComponent, ICollection<ICommandSource> commandSources)
        {
            if (dataLink == null)
            {
                return;
            }
            dataLink.UnregisterAllConditions(containerComponent, true);
            foreach (ICommandSource source in commandSources)
            {
                string expression = GetFunctionLinkCommandConditionExpression(source as DependencyObject);               
                if (!string.IsNullOrEmpty(expression))
                {
                    SetCommandSourceContainer(source as DependencyObject, containerComponent);
                    string propertyPath = GetCommandConditionPropertyPath(source as FrameworkElement);
                    // The path is built from the source, but registration targets the container,
                    // matching the target and path split used in RegisterCommandToDataLink.
                    dataLink.RegisterSetAction(containerComponent, expression, propertyPath, true,true);
                }
            }
        }
    }
}
