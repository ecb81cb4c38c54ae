/*
 * A UI element that serves as a command source for one graphic file entry, storing Command,
 * CommandParameter, CommandTarget, Position and ExecuteTiming as dependency properties. The
 * OnPropertyChanged override turns every dependency property change on the element into a Changed
 * event, including changes to properties inherited from UIElement.
 * GraphicFileCommandSourceCollection subscribes to that event for each item it holds and re-raises
 * it, so a listener on the collection hears about edits to any member. The static DesignerSurface
 * attached property can be set on any DependencyObject.
 */
#region Using Directives

using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using ICommand = System.Windows.Input.ICommand;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink
{
    /// <summary>
    /// Represents a component pair that associates the Graphic file path with the window link command.
    /// </summary>
    [InvisibleComponent]
    public class GraphicFileCommandSource : UIElement, ICommandSource, INonVisualComponent
    {
        #region Constant and Data

        /// <summary>
        /// Position reads -1 until it is set.
        /// </summary>
        private const int DefaultPosition = -1;

        /// <summary>
        /// The properties are registered in the static constructor, so each one is created once,
        /// before the type is first used.
        /// </summary>
        public static readonly DependencyProperty CommandProperty;

        public static readonly DependencyProperty CommandParameterProperty;

        public static readonly DependencyProperty CommandTargetProperty;

        public static readonly DependencyProperty PositionProperty;

        public static readonly DependencyProperty ExecuteTimingProperty;

        public static readonly DependencyProperty DesignerSurfaceProperty;

        public event DependencyPropertyChangedEventHandler Changed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the static members of the <see cref="GraphicFileCommandSource"/> class.
        /// </summary>
        static GraphicFileCommandSource()
        {
            // Command, CommandParameter and CommandTarget default to null.
            // GraphicSystemBindingStrategy therefore treats a fresh instance as bindable.
            CommandProperty =
                DependencyProperty.Register(
                        "Command",
                        typeof(ICommand),
                        typeof(GraphicFileCommandSource),
                        new FrameworkPropertyMetadata(null));

            CommandParameterProperty =
                DependencyProperty.Register(
                        "CommandParameter",
                        typeof(object),
                        typeof(GraphicFileCommandSource),
                        new FrameworkPropertyMetadata(null));

            CommandTargetProperty =
                DependencyProperty.Register(
                       "CommandTarget",
                       typeof(IInputElement),
                       typeof(GraphicFileCommandSource),
                       new FrameworkPropertyMetadata(null));

            PositionProperty =
                DependencyProperty.Register(
                    "Position",
                    typeof(int),
                    typeof(GraphicFileCommandSource),
                    new FrameworkPropertyMetadata(DefaultPosition));

            // ExecuteTiming starts at ExecuteTiming.None.
            ExecuteTimingProperty =
                DependencyProperty.Register(
                   "ExecuteTiming",
                   typeof(ExecuteTiming),
                   typeof(GraphicFileCommandSource),
                   new FrameworkPropertyMetadata(ExecuteTiming.None));

            // Registered as attached, so DesignerSurface is read and written through the static
            // accessors on any DependencyObject rather than as an instance property.
            DesignerSurfaceProperty =
                DependencyProperty.RegisterAttached(
                    "DesignerSurface",
                    typeof(IDesignerSurface),
                    typeof(GraphicFileCommandSource),
                    new FrameworkPropertyMetadata(null));
        }

        #endregion

        #region ICommandSource

        [Bindable(true)]
        [Localizability(LocalizationCategory.NeverLocalize)]
        [Category("Action")]
        public ICommand Command
        {
            get
            {
                return ((ICommand)(this.GetValue(CommandProperty)));
            }
            set
            {
                this.SetValue(CommandProperty, value);
            }
        }

        [Bindable(true)]
        [Localizability(LocalizationCategory.NeverLocalize)]
        [Category("Action")]
        public object CommandParameter
        {
            get
            {
                return this.GetValue(CommandParameterProperty);
            }
            set
            {
                this.SetValue(CommandParameterProperty, value);
            }
        }

        [Bindable(true)]
        [Category("Action")]
        public IInputElement CommandTarget
        {
            get
            {
                return (IInputElement)this.GetValue(CommandTargetProperty);
            }
            set
            {
                this.SetValue(CommandTargetProperty, value);
            }
        }

        public int Position
        {
            get
            {
                return ((int)(this.GetValue(PositionProperty)));
            }
            set
            {
                this.SetValue(PositionProperty, value);
            }
        }

        public ExecuteTiming ExecuteTiming
        {
            get
            {
                return ((ExecuteTiming)(this.GetValue(ExecuteTimingProperty)));
            }
            set
            {
                this.SetValue(ExecuteTimingProperty, value);
            }
        }

        /// <summary>
        /// Designers read attached property metadata from the getter. These attributes keep
        /// DesignerSurface out of the property grid and out of designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static IDesignerSurface GetDesignerSurface(DependencyObject obj)
        {
            return (IDesignerSurface)obj.GetValue(DesignerSurfaceProperty);
        }

        public static void SetDesignerSurface(DependencyObject obj, IDesignerSurface value)
        {
            obj.SetValue(DesignerSurfaceProperty, value);
        }
        #endregion

        #region UIElement

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Listeners receive the same event args, carrying the changed property and its old and
            // new values.
            FireChangedEvent(e);
        }


        #endregion

        #region Methods

        private void FireChangedEvent(DependencyPropertyChangedEventArgs e)
        {
            this.OnChanged(e);
        }

        /// <summary>
        /// Called when the changed event is fired.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnChanged(DependencyPropertyChangedEventArgs e)
        {
            // An override that skips this base call suppresses Changed entirely, including the
            // notification the owning collection relies on.
            if (this.Changed != null)
            {
                this.Changed(this, e);
            }
        }

        #endregion
    }
}
