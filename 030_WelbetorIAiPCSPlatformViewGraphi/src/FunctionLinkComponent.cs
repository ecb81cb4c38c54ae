using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Events;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink
{
    /// <summary>
    /// Links command sources (buttons, ...) to functions carried out by function providers. A
    /// command source is bound to FunctionLinkCommand with this component as its target and a
    /// FunctionLinkCommandParameter naming the provider and the function; executing the command
    /// has the provider carry out the function.
    /// </summary>
    public class FunctionLinkComponent : UIElement, IFunctionLink, IDisposable
    {
        /// <summary>
        /// Number of window link functions (on open and close of the graphic) of a graphic.
        /// </summary>
        public const int DefaultNumberOfComponent = 8;

        public static readonly RoutedCommand FunctionLinkCommand = new RoutedCommand("FunctionLinkCommand", typeof(FunctionLinkComponent));

        /// <summary>
        /// The configured function providers.
        /// </summary>
        protected readonly ProviderRepository repository = new ProviderRepository();

        private bool isDisposed;

        public FunctionLinkComponent()
        {
            this.CommandBindings.Add(new CommandBinding(FunctionLinkCommand, this.OnFunctionLinkCommandExecuted, this.OnFunctionLinkCommandCanExecute));
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed
        {
            get { return this.isDisposed; }
        }

        public List<Provider> GetProviders()
        {
            this.CheckDisposedState();
            return this.repository.Providers;
        }

        /// <summary>
        /// The design-time part (function editor) of a provider; null when it has none.
        /// </summary>
        public IFunctionDesignProvider GetFunctionUI(string provider)
        {
            this.CheckDisposedState();
            return this.repository.GetDesignProvider(provider);
        }

        public int GetNumberOfComponent()
        {
            return DefaultNumberOfComponent;
        }

        /// <summary>
        /// Tells whether the provider is there and can carry out the function.
        /// </summary>
        public bool ProviderCanExecute(string provider, string functionAndParameter)
        {
            IFunctionRuntimeProvider runtimeProvider = this.GetRuntimeProvider(provider);
            return runtimeProvider != null && runtimeProvider.CanExecute(functionAndParameter);
        }

        /// <summary>
        /// Saves on a command source the function its provider's editor holds, through the save
        /// strategy (through the designer at design time); an empty provider removes the function
        /// link. A function the validation refuses is not saved.
        /// </summary>
        public void SaveCommandInformation(ICommandSource source, string provider)
        {
            this.CheckDisposedState();
            FunctionLinkHelper.CheckNotNull(source, "source");
            string functionAndParameter = string.Empty;
            IFunctionDesignProvider designProvider = this.GetFunctionUI(provider);
            if (designProvider != null)
            {
                functionAndParameter = designProvider.GetFunctionAndParameterString();
            }

            this.SaveCommandInformation(source, provider, functionAndParameter);
        }

        /// <summary>
        /// Saves a function on a command source (see SaveCommandInformation(source, provider)).
        /// </summary>
        public void SaveCommandInformation(ICommandSource source, string provider, string functionAndParameter)
        {
            this.CheckDisposedState();
            FunctionLinkHelper.CheckNotNull(source, "source");
            ValidateParameterEventArgs args = new ValidateParameterEventArgs(provider, functionAndParameter);
            if (!string.IsNullOrEmpty(provider))
            {
                this.OnValidateParameter(this, args);
            }

            DependencyObject element = source as DependencyObject;
            IFunctionLinkSaveStrategy strategy = element != null && DesignerProperties.GetIsInDesignMode(element) ? this.CreateSaveStrategy() : this.CreateSaveStrategyWithNoTypeDesc();
            if (args.IsValid && strategy != null)
            {
                strategy.Save(source, provider, functionAndParameter);
            }
        }

        /// <summary>
        /// Binds the command sources of a component (and of the components it holds) to the
        /// function link command, at run time.
        /// </summary>
        public void CreateFunctionLinkBindings(object component)
        {
            this.CheckDisposedState();
            IFunctionLinkBindingStrategy strategy = this.CreateBindingStrategy(component);
            if (strategy != null)
            {
                strategy.CreateFunctionLinkCommandBindings();
            }
        }

        public virtual void RegisterCommandCondition(ICommandSource component, string condition)
        {
            this.CheckDisposedState();
            FunctionLinkHelper.CheckNotNull(component, "component");
        }

        public virtual IList<string> GetReplaceableParameterString(ICommandSource component)
        {
            this.CheckDisposedState();
            FunctionLinkHelper.CheckNotNull(component, "component");
            return new List<string>();
        }

        public virtual void SetReplaceableParameterString(ICommandSource component, IList<string> parameters)
        {
            this.CheckDisposedState();
            FunctionLinkHelper.CheckNotNull(component, "component");
            FunctionLinkHelper.CheckNotNull(parameters, "parameters");
        }

        /// <summary>
        /// The command sources of the source that carry a function link.
        /// </summary>
        public virtual ICollection<ICommandSource> GetReplaceableCommandSources(object source)
        {
            this.CheckDisposedState();
            List<ICommandSource> commandSources = new List<ICommandSource>();
            ICommandSource commandSource = source as ICommandSource;
            if (commandSource != null && commandSource.CommandParameter is FunctionLinkCommandParameter)
            {
                commandSources.Add(commandSource);
            }

            return commandSources;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.isDisposed && disposing)
            {
                this.repository.Dispose();
            }

            this.isDisposed = true;
        }

        protected void CheckDisposedState()
        {
            if (this.isDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Has the provider carry out the function.
        /// </summary>
        protected void Execute(string provider, string functionAndParameter, ExecutionArgs args)
        {
            this.CheckDisposedState();
            IFunctionRuntimeProvider runtimeProvider = this.GetRuntimeProvider(provider);
            if (runtimeProvider == null)
            {
                throw new InvalidOperationException("No function provider is configured under the name " + provider);
            }

            runtimeProvider.Execute(functionAndParameter, args);
        }

        protected virtual IFunctionRuntimeProvider GetRuntimeProvider(string provider)
        {
            return this.repository.GetRuntimeProvider(provider);
        }

        protected virtual void OnFunctionLinkCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            FunctionLinkCommandParameter parameter = e.Parameter as FunctionLinkCommandParameter;
            e.CanExecute = parameter != null && this.ProviderCanExecute(parameter.Provider, parameter.FunctionAndParameter);
        }

        protected virtual void OnFunctionLinkCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            FunctionLinkCommandParameter parameter = e.Parameter as FunctionLinkCommandParameter;
            if (parameter != null)
            {
                this.Execute(parameter.Provider, parameter.FunctionAndParameter, new ExecutionArgs(null, e.OriginalSource));
            }
        }

        /// <summary>
        /// Checks a function of a provider being saved: the provider must be configured.
        /// </summary>
        protected virtual void OnValidateParameter(object sender, ValidateParameterEventArgs e)
        {
            if (this.repository.GetRuntimeProvider(e.Provider) == null && this.repository.GetDesignProvider(e.Provider) == null)
            {
                e.IsValid = false;
            }
        }

        protected virtual IFunctionLinkSaveStrategy CreateSaveStrategy()
        {
            return null;
        }

        protected virtual IFunctionLinkSaveStrategy CreateSaveStrategyWithNoTypeDesc()
        {
            return null;
        }

        protected virtual IFunctionLinkBindingStrategy CreateBindingStrategy(object component)
        {
            return null;
        }
    }
}
