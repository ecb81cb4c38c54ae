/*
 * Writes or clears the function link provider and function-and-parameter pair held in a command
 * source's CommandParameter. Save picks the path: a null or empty provider removes an existing
 * FunctionLinkControlCommandParameter, and any other provider stores a new one unless the current
 * parameter already has equal Provider and FunctionAndParameter. Generic names are parsed from the
 * function-and-parameter text only in design mode, on a UI element, and when the owning control
 * offers a generic name component. They are then registered against the element's command source
 * container. The protected virtual Save does the actual write, and subclasses such as
 * FunctionAndParameterSaveNoTypeDesc replace how the value is stored.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Services
{
    class FunctionAndParameterSaveStrategy : IFunctionLinkSaveStrategy
    {
        #region Fields

        /// <summary>
        /// The function link control that supplies the generic name component and is passed as the
        /// owner when parsed generic names are registered.
        /// </summary>
        private FunctionLinkControl control;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionAndParameterSaveStrategy"/> class.
        /// </summary>
        /// <param name="control">The control.</param>
        public FunctionAndParameterSaveStrategy(FunctionLinkControl control)
        {
            this.control = control;
        }

        #endregion

        #region IFunctionLinkSaveStrategy

        /// <summary>
        /// Save the Funciton Link information on a command source.
        /// </summary>
        /// <param name="component">The command source.</param>
        /// <param name="provider">The name of the provider.</param>
        /// <param name="functionAndParameter">The function and parameter of the source.</param>
        public void Save(ICommandSource component, string provider, string functionAndParameter)
        {
            Logger.Instance.Trace("FunctionAndParameterSaveStrategy.Save(ICommandSource, string, string) - Entry");

            //when the provider passed in is null or empty, the Function Link information should be removed.
            if (string.IsNullOrEmpty(provider))
            {
                this.RemoveCommandInformation(component);
            }
            else
            {
                this.SaveCommandInformation(component, provider, functionAndParameter);
            }
            Logger.Instance.Trace("FunctionAndParameterSaveStrategy.Save(ICommandSource, string, string) - Exit");
        }

        #endregion

        /// <summary>
        /// CommandParameter is cleared only when it currently holds a
        /// FunctionLinkControlCommandParameter, so a parameter of any other type is left in place.
        /// </summary>
        private void RemoveCommandInformation(ICommandSource component)
        {
            FunctionLinkControlCommandParameter parameter = component.CommandParameter as FunctionLinkControlCommandParameter;

            if (parameter != null)
            {
                Logger.Instance.Debug("Removing function link information in component");
                CommandPropertySetterHelper.SetCommandParameterProperty(component, null, true);
            }
        }

        private void SaveCommandInformation(ICommandSource component, string provider, string functionAndParameter)
        {
            FunctionLinkControlCommandParameter parameter = component.CommandParameter as FunctionLinkControlCommandParameter;

            // A new parameter is built when none exists or when either string differs. For
            // example, a stored Provider "A" is replaced when provider "B" is requested with the
            // same text. An exact match returns without writing or registering anything.
            if ((parameter == null) || ((parameter != null && !parameter.Provider.Equals(provider)) || (parameter != null && !parameter.FunctionAndParameter.Equals(functionAndParameter))))
            {
                parameter = new FunctionLinkControlCommandParameter(provider, functionAndParameter);

                // Only UI elements can participate with the Generic Name component
                UIElement element = component as UIElement;
                if (element != null)
                {
                    IGenericName genericName = control.GetGenericNameComponent();
                    if (genericName != null && DesignerProperties.GetIsInDesignMode(element))
                    {
                        // Generic names are registered against the element's command source
                        // container when one is set, and against the element itself otherwise.
                        UIElement commandSourceContainer = element;
                        UIElement parent = FunctionLinkControl.GetCommandSourceContainer(element) as UIElement;

                        if (parent != null)
                        {
                            commandSourceContainer = parent;
                        }

                        ICollection<string> genericNames = null;
                        // Empty function-and-parameter text skips parsing and registration, and
                        // the parameter is then stored by the reference check below.
                        if (!string.IsNullOrEmpty(functionAndParameter))
                        {
                            try
                            {
                                genericNames = GenericNameHelper.ParseGenericNames(genericName, functionAndParameter);
                            }
                            catch (GNParseException)
                            {
                                throw;
                            }
                            // The parameter is stored only after parsing succeeds, so a
                            // GNParseException propagates with CommandParameter unchanged.
                            this.Save(component, parameter);
                            if (genericNames != null)
                            {
                                GenericNameHelper.RegisterGenericNames(this.control, genericName, commandSourceContainer, genericNames);
                            }
                        }
                    }
                }
                else
                {
                    Logger.Instance.Debug("GenericName component does not support components that are not DependencyObject.");
                }

                // If setting the CommandParameter from the previous operation did not work,
                // attempt to save the Function Link information in the component.
                if (component.CommandParameter != parameter)
                {
                    // The comparison is by reference. This write happens outside design mode,
                    // without a generic name component, for non-UI sources, and whenever the
                    // design-mode path did not leave this exact instance in CommandParameter.
                    this.Save(component, parameter);
                }
            }
        }


        /// <summary>
        /// Saves the function and parameter on the component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="parameter">The function link parameter.</param>
        protected virtual void Save(ICommandSource component, FunctionLinkControlCommandParameter parameter)
        {
            Logger.Instance.Debug("Saving function link information in component.");
            CommandPropertySetterHelper.SetCommandParameterProperty(component, parameter, true);

            // Outside design mode the parameter is told which command source it belongs to, after
            // the value is stored. In the designer only the stored value changes.
            if (component is DependencyObject &&
                !DesignerProperties.GetIsInDesignMode(component as DependencyObject))
            {
                parameter.SetCommandsource(component);
            }
        }
    }
}
