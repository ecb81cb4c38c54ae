/*
 * Connects each eligible command source reachable from one component to the function link control.
 * CreateFunctionLinkCommandBindings starts a recursive walk. At each level the control is asked
 * for the component's command sources; command sources are bound, collections are walked one
 * level, and anything else is searched again. Binding sets the source's Command to
 * FunctionLinkComponent.FunctionLinkCommand and its CommandTarget to the control. The source is
 * then collapsed, with both cleared, when the control reports that its provider cannot execute the
 * stored function and parameter.
 */
#region Using Directives

using System.Collections;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Input;

using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Services
{
    class GraphicSystemBindingStrategy : IFunctionLinkBindingStrategy
    {
        #region Fields

        FunctionLinkControl control;
        /// <summary>
        /// The root of the walk, fixed at construction. Each call to
        /// CreateFunctionLinkCommandBindings starts from it again.
        /// </summary>
        object component;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicSystemBindingStrategy"/> class.
        /// </summary>
        /// <param name="component">The component.</param>
        public GraphicSystemBindingStrategy(FunctionLinkControl control, object component)
        {
            this.control = control;
            this.component = component;
        }

        #endregion

        #region IFunctionLinkBindingStrategy

        /// <summary>
        /// Updates the function link bindings.
        /// </summary>
        public void CreateFunctionLinkCommandBindings()
        {
            this.UpdateFunctionLinkBindings(component);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Recursively updates the function link bindings from the component
        /// </summary>
        /// <param name="component">The component.</param>
        private void UpdateFunctionLinkBindings(object component)
        {
            ICollection commandSources = this.control.GetCommandSources(component);
            // Set only when the component being searched carries a command source path attribute.
            // Members of collections found at this level are then tied to it as their container.
            DependencyObject commandSourceContainer = null;

            if (FunctionLinkHelper.GetCommandSourcePathAttribute(component) != null)
            {
                commandSourceContainer = component as DependencyObject;
            }

            foreach (object collectionObject in commandSources)
            {
                ICommandSource commandSource = collectionObject as ICommandSource;

                if (commandSource != null)
                {
                    this.BindFunctionLink(commandSource);
                }
                else if (collectionObject is ICollection)
                {
                    foreach (object eachCommandSource in (ICollection)collectionObject)
                    {
                        if (eachCommandSource is ICommandSource)
                        {
                            // No container is recorded when the component is a Panel, so
                            // collections found on a panel leave their members without one.
                            if ((commandSourceContainer != null) && eachCommandSource is DependencyObject && !(commandSourceContainer is System.Windows.Controls.Panel))
                            {
                                FunctionLinkControl.SetCommandSourceContainer(eachCommandSource as DependencyObject, commandSourceContainer);
                            }

                            this.BindFunctionLink(eachCommandSource as ICommandSource);
                        }
                    }
                }
                else
                {
                    // Entries that are neither, such as child elements returned only because of
                    // their path attribute, get their own GetCommandSources call, so the walk goes
                    // as deep as the elements nest.
                    this.UpdateFunctionLinkBindings(collectionObject);
                }
            }
        }

        /// <summary>
        /// Binds the function link.
        /// </summary>
        /// <param name="source">The source.</param>
        private void BindFunctionLink(ICommandSource source)
        {
            // A source whose Command or CommandTarget is already set is left untouched. Bindings
            // made elsewhere are not overwritten, and a second pass skips sources this one bound.
            if (this.IsCommandSourceFunctionLinkBindable(source))
            {
                FunctionLinkControlCommandParameter parameter = source.CommandParameter as FunctionLinkControlCommandParameter;

                if (parameter != null)
                {
                    parameter.SetCommandsource(source);
                }

                CommandPropertySetterHelper.SetCommandProperty(source, FunctionLinkComponent.FunctionLinkCommand, false);
                CommandPropertySetterHelper.SetCommandTargetProperty(source, control, false);

                this.UpdateCommandSourceVisibility(source);
            }
        }

        /// <summary>
        /// Updates the visibility of the command source.
        /// </summary>
        /// <param name="source">The command source.</param>
        private void UpdateCommandSourceVisibility(ICommandSource source)
        {
            // The parameter is read as FunctionLinkCommandParameter, and a source without one
            // keeps its visibility and binding.
            FunctionLinkCommandParameter parameter = source.CommandParameter as FunctionLinkCommandParameter;
            FrameworkElement element = source as FrameworkElement;

            if (parameter != null)
            {
                bool providerCanExecute = this.control.ProviderCanExecute(parameter.Provider, parameter.FunctionAndParameter);
                // Only FrameworkElements are collapsed, and other sources stay bound even when the
                // provider cannot execute. Clearing Command and CommandTarget makes the source
                // bindable again on a later pass.
                if (!providerCanExecute && element != null)
                {
                    element.Visibility = Visibility.Collapsed;
                    CommandPropertySetterHelper.SetCommandProperty(source, null, false);
                    CommandPropertySetterHelper.SetCommandTargetProperty(source, null, false);
                }
            }
        }

        /// <summary>
        ///  Determines if the command source's command and command target are null.
        /// </summary>
        /// <param name="commandSource">The command source.</param>
        /// <returns>True if Command and CommandTarget are null, false otherwise.</returns>
        private bool IsCommandSourceFunctionLinkBindable(ICommandSource commandSource)
        {
            bool isBindable = (commandSource.Command == null) && (commandSource.CommandTarget == null);
            return isBindable;
        }

        #endregion
    }
}
