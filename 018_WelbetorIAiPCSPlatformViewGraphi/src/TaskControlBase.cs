/*
 * Turns left-button mouse input or mouse entry into one execution of the bound command, chosen by
 * ClickMode. In Press mode the click fires on button down. In Release mode the control captures
 * the mouse on button down and fires on button up, but only if the pointer is still inside its
 * bounds. In Hover mode it fires on mouse enter. OnClick sends a RoutedCommand to CommandTarget,
 * or to the control itself when that is null, and calls other commands directly; either way it
 * runs the command only if CanExecute allows it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Base class of the controls that carry out a task when clicked (push button, touch target).
    /// A click executes Command (the function link binds it) with CommandParameter.
    /// </summary>
    public class TaskControlBase : DomainControlBase, ICommandSource
    {
        /// <summary>
        /// The default Release mode clicks only on a button-up that follows a press on this
        /// control.
        /// </summary>
        public static readonly DependencyProperty ClickModeProperty = DependencyProperty.Register(
            "ClickMode", typeof(ClickMode), typeof(TaskControlBase), new FrameworkPropertyMetadata(ClickMode.Release));

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(TaskControlBase), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            "CommandParameter", typeof(object), typeof(TaskControlBase), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register(
            "CommandTarget", typeof(IInputElement), typeof(TaskControlBase), new FrameworkPropertyMetadata(null));

        static TaskControlBase()
        {
            // The control is focusable by default, so the Focus call in the button-down handler
            // can take keyboard focus.
            FrameworkElement.FocusableProperty.OverrideMetadata(typeof(TaskControlBase), new FrameworkPropertyMetadata(true));
        }

        /// <summary>
        /// When the click happens: on press, on release, or when the mouse enters.
        /// </summary>
        public ClickMode ClickMode
        {
            get { return (ClickMode)this.GetValue(ClickModeProperty); }
            set { this.SetValue(ClickModeProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return this.GetValue(CommandParameterProperty); }
            set { this.SetValue(CommandParameterProperty, value); }
        }

        public IInputElement CommandTarget
        {
            get { return (IInputElement)this.GetValue(CommandTargetProperty); }
            set { this.SetValue(CommandTargetProperty, value); }
        }

        /// <summary>
        /// Executes the command if it can execute.
        /// </summary>
        protected virtual void OnClick()
        {
            ICommand command = this.Command;
            if (command == null)
            {
                return;
            }

            RoutedCommand routedCommand = command as RoutedCommand;
            if (routedCommand != null)
            {
                // With no target set, the routed command is raised from this control, so command
                // bindings on it or its ancestors handle it.
                IInputElement target = this.CommandTarget ?? this;
                if (routedCommand.CanExecute(this.CommandParameter, target))
                {
                    routedCommand.Execute(this.CommandParameter, target);
                }
            }
            else if (command.CanExecute(this.CommandParameter))
            {
                command.Execute(this.CommandParameter);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.Focus();
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                // Capturing the mouse keeps the button-up event coming to this control even if the
                // pointer has left it, which the release handler relies on.
                this.CaptureMouse();
                if (this.ClickMode == ClickMode.Press)
                {
                    this.OnClick();
                }
            }
            // Marking the event handled stops the press from also bubbling to parent elements.
            e.Handled = true;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // Capture is held only when the press started here, so a release after pressing
            // elsewhere never clicks.
            bool wasCaptured = this.IsMouseCaptured;
            if (wasCaptured)
            {
                this.ReleaseMouseCapture();
            }

            if (wasCaptured && this.ClickMode == ClickMode.Release)
            {
                Point position = e.GetPosition(this);
                // The check uses local coordinates. With ActualWidth 100, a release at X=105
                // (dragged off) does not click, while X=0 and X=100 both count as inside.
                if (position.X >= 0 && position.Y >= 0 && position.X <= this.ActualWidth && position.Y <= this.ActualHeight)
                {
                    this.OnClick();
                }
            }
            e.Handled = true;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            // Hover fires on every mouse entry, with no capture and no button check.
            if (this.ClickMode == ClickMode.Hover)
            {
                this.OnClick();
            }
        }
    }
}
