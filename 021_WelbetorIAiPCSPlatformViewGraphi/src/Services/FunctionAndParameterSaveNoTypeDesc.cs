#region Using Directives

using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Services
{
    /// <summary>
    /// Stores the parameter through a public CommandParameter property found by reflection, instead
    /// of the setter helper the base class uses.
    /// </summary>
    class FunctionAndParameterSaveNoTypeDesc : FunctionAndParameterSaveStrategy
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionAndParameterSaveNoTypeDesc"/> class.
        /// </summary>
        /// <param name="control">The control.</param>
        public FunctionAndParameterSaveNoTypeDesc(FunctionLinkControl control) : base(control)
        {
        }

        #endregion

        /// <summary>
        /// Saves the function and parameter on the component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="parameter">The function link parameter.</param>
        protected override void Save(ICommandSource component, FunctionLinkControlCommandParameter parameter)
        {
            FunctionLinkHelper.CheckNotNull(component, "component");
            FunctionLinkHelper.CheckNotNull(parameter, "functionAndParameter");

            // GetProperty throws AmbiguousMatchException when a derived type hides
            // CommandParameter with "new". A missing or read-only property means nothing is
            // stored.
            PropertyInfo pInfo = component.GetType().GetProperty("CommandParameter");

            if ( (pInfo!=null) && (pInfo.CanWrite))
            {
                pInfo.SetValue(component, parameter, null);
            }

            // Same rule as the base class: the source is recorded only at runtime and only on a
            // DependencyObject.
            if (component is DependencyObject &&
                !DesignerProperties.GetIsInDesignMode(component as DependencyObject))
            {
                parameter.SetCommandsource(component);
            }
        }
    }
}
