using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Engine;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Represents a Software Key component that groups push button components.
    /// </summary>
    [ComponentInfo(typeof(SoftKey), "SoftKey", "SoftKeyDesc", "Icons\\SoftKeyNormalImage.xaml")]
    [SuppressDataLinkPropertyPage(SupressDataLinkPropertyPage.WindowsControlBase)]
    [ZIndex(ZIndexValues.Background)]
    [ExtentionAdorner(typeof(NonResizingAdorner))]
    [CommandSourcePath("PushButtonCollections", "SoftKey.PositionNumber", "MaximumNumberOfButtons", "Text")]
    [Editor(typeof(SoftKeyPropertyDialog), typeof(ComponentEditor))]
    [SingletonComponent]
    [DoNotSupportTagObject]
    [Movable("Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.SoftkeyMovable, Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls")]
    public class SoftKey : DomainControlBase, IRequireGraphicView, IRequireGenericName, IManageDelayedData
    {
        #region Private Fields
        private Panel parentPanel;
        private double sideMargin = Constants.DefaultSoftKeyButtonLeftMargin;
        private double topMargin = Constants.DefaultSoftKeyButtonTopMargin;
        private double buttonWidth = Constants.DefaultPushButtonWidth;
        private double buttonHeight = Constants.DefaultPushButtonHeight;
        private double requiredWidth;
        private double requiredHeight;
        /// <summary>
        /// Slot table: entry k holds the collection index of the button whose PositionNumber is
        /// k+1, or -1 if the slot is free.
        /// </summary>
        private int[] positionOccupied;
        private object currentPushButton;
        private int currentIndex;
        private IGenericName genericNameComponent;
        private IList<string> unresolvedTextProperties;
        private DataCollectionPushButton newCollection;
        private IGraphicView graphicView;
        #endregion

        #region Public fields
        /// <summary>
        /// The Dependency Property for the <see cref="PushButtonCollections"/> property.
        /// </summary>
        public static readonly DependencyProperty PushButtonCollectionsProperty;

        /// <summary>
        /// The Dependency Property for the <see cref="MaximumNumberOfButtons"/> property.
        /// </summary>
        public static readonly DependencyProperty MaximumNumberOfButtonsProperty;

        /// <summary>
        /// The dependency property for the <see cref="PositionNumber"/> property.
        /// </summary>
        public static readonly DependencyProperty PositionNumberProperty;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public SoftKey()
            : base()
        {
            this.SetValue(PushButtonCollectionsProperty, new DataCollectionPushButton());
            // The table is sized from MaximumNumberOfButtons once, at construction. A later change
            // to that property does not resize it.
            positionOccupied = new int[MaximumNumberOfButtons];

            for (int i = 0; i < MaximumNumberOfButtons; i++)
            {
                positionOccupied[i] = -1;
            }

            // Width needed to show every slot at default size. For example, with 8 slots, buttons
            // 80 wide and a side margin of 5, this is 8 * (80 + 2*5) = 720.
            this.requiredWidth = this.MaximumNumberOfButtons * (this.buttonWidth + (2 * this.sideMargin));
            this.requiredHeight = this.buttonHeight + (2 * this.topMargin);
            this.Loaded += new RoutedEventHandler(SoftKeyLoaded);

            // This field holds the collection used for layout, editing and name resolution. The
            // coerce callback and the edit methods keep it in step with the property.
            this.newCollection = this.PushButtonCollections;
            // The collection is editable until loading. SoftKeyLoaded then restricts editing to
            // design mode.
            this.PushButtonCollections.IsModifiable = true;
        }

        /// <summary>
        /// Initializes static members of the <see cref="SoftKey"/> class.
        /// </summary>
        static SoftKey()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SoftKey), new FrameworkPropertyMetadata(typeof(SoftKey)));

            #region Properties

            // The default is null. Each instance gets its own collection in the constructor, which
            // also goes through the coerce callback and subscribes to changes.
            FrameworkPropertyMetadata pushButtonCollections = new FrameworkPropertyMetadata(null, OnPushButtonCollectionCoerceCallback);
            PushButtonCollectionsProperty = DependencyProperty.Register("PushButtonCollections", typeof(DataCollectionPushButton), typeof(SoftKey), pushButtonCollections);

            FrameworkPropertyMetadata maximumNumberOfButtons = new FrameworkPropertyMetadata(Constants.MaximumNumberOfButtonsInSoftKey);
            MaximumNumberOfButtonsProperty = DependencyProperty.Register("MaximumNumberOfButtons", typeof(int), typeof(SoftKey), maximumNumberOfButtons);

            #endregion Properties

            FrameworkPropertyMetadata positionNumberMetadata = new FrameworkPropertyMetadata(0);
            PositionNumberProperty = DependencyProperty.RegisterAttached("PositionNumber", typeof(int), typeof(SoftKey), positionNumberMetadata);

            FrameworkPropertyMetadata widthMetadata = new FrameworkPropertyMetadata(double.NaN, OnWidthChanged, CoerceSoftKeyWidth);
            WidthProperty.OverrideMetadata(typeof(SoftKey), widthMetadata);

            FrameworkPropertyMetadata heightMetadata = new FrameworkPropertyMetadata(Constants.DefaultSoftKeyHeight, OnHeightChanged, CoerceSoftKeyHeight);
            HeightProperty.OverrideMetadata(typeof(SoftKey), heightMetadata);

            FrameworkPropertyMetadata bottomMetadata = new FrameworkPropertyMetadata(0d, null, CoerceSoftKeyCanvasBottom);
            Canvas.BottomProperty.OverrideMetadata(typeof(SoftKey), bottomMetadata);
            FrameworkPropertyMetadata topMetadata = new FrameworkPropertyMetadata(double.NaN, null, CoerceSoftKeyCanvasTop);
            Canvas.TopProperty.OverrideMetadata(typeof(SoftKey), topMetadata);
            FrameworkPropertyMetadata rightMetadata = new FrameworkPropertyMetadata(double.NaN, null, CoerceSoftKeyCanvasRight);
            Canvas.RightProperty.OverrideMetadata(typeof(SoftKey), rightMetadata);
            FrameworkPropertyMetadata leftMetadata = new FrameworkPropertyMetadata(double.NaN, null, CoerceSoftKeyCanvasLeft);
            Canvas.LeftProperty.OverrideMetadata(typeof(SoftKey), leftMetadata);

            // The bar never takes keyboard focus by default.
            UIPropertyMetadata focusableMetadata = new FrameworkPropertyMetadata(false);
            FocusableProperty.OverrideMetadata(typeof(SoftKey), focusableMetadata);

            FrameworkPropertyMetadata fontSizeMetadata = new FrameworkPropertyMetadata(null, CoerceFontSizePropertyCallback);
            FontSizeProperty.OverrideMetadata(typeof(SoftKey), fontSizeMetadata);

            FrameworkPropertyMetadata isHitTestVisibleMetadata = new FrameworkPropertyMetadata(null, CoerceHitTestVisibleCallback);
            IsHitTestVisibleProperty.OverrideMetadata(typeof(SoftKey), isHitTestVisibleMetadata);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets a collection of <see cref="PushButton"/> controls to display in the <see cref="SoftKey"/> component.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataCollectionPushButton PushButtonCollections
        {
            get { return (DataCollectionPushButton)GetValue(PushButtonCollectionsProperty); }
            set { SetValue(PushButtonCollectionsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the maximum number of PushButton components that can fit on a <see cref="SoftKey"/> component.
        /// </summary>
        public int MaximumNumberOfButtons
        {
            get { return (int)this.GetValue(MaximumNumberOfButtonsProperty); }
            set { this.SetValue(MaximumNumberOfButtonsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the attached current push button.
        /// </summary>
        public object CurrentPushButton
        {
            get
            {
                return currentPushButton;
            }

            set
            {
                currentPushButton = value;
            }
        }

        /// <summary>
        /// Gets or sets the attached current index.
        /// </summary>
        public int CurrentIndex
        {
            get
            {
                return currentIndex;
            }

            set
            {
                currentIndex = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the PositionNumber value.
        /// </summary>
        /// <param name="target">target dependancy object.</param>
        /// <param name="value">int value which sets the position number.</param>
        [AttachedPropertyBrowsableForChildren]
        public static void SetPositionNumber(DependencyObject target, int value)
        {
            // A registered "SoftKey.PositionNumber" descriptor is preferred, so the designer sees
            // the change. Objects without one get the attached value directly.
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(target)["SoftKey.PositionNumber"];

            // If it is a WPF component, use the attached property keyword.
            if (propertyDescriptor != null)
            {
                propertyDescriptor.SetValue(target, value);
            }
            else
            {
                target.SetValue(PositionNumberProperty, value);
                // Reading the properties again after a direct set lets the type descriptor pick up
                // the attached property for this target.
                TypeDescriptor.GetProperties(target);
            }
        }

        /// <summary>
        /// Gets the PositionNumber value.
        /// </summary>
        /// <param name="target">target dependency object.</param>
        /// <returns>returns the position number.</returns>
        [AttachedPropertyBrowsableForChildren]
        public static int GetPositionNumber(DependencyObject target)
        {
            return (int)target.GetValue(PositionNumberProperty);
        }

        /// <summary>
        /// Sets the attached fields for the current push button and its index.
        /// </summary>
        /// <param name="value">object value.</param>
        /// <param name="index">index value.</param>
        public void SetCurrentPushButton(object value, int index)
        {
            this.CurrentPushButton = value;
            this.CurrentIndex = index;
        }

        /// <summary>
        /// Sets the serialization mode for CurrentPushButton properties.
        /// </summary>
        /// <param name="obj">a dependency object.</param>
        /// <returns>always returns false.</returns>
        public bool ShouldSerializeCurrentPushButton(DependencyObject obj)
        {
            // CurrentPushButton is never serialized. It only tracks the editor's selection.
            return false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Method that is executed when the <see cref="PushButtonCollections"/> property is about to be changed.
        /// </summary>
        /// <param name="d">The dependency object that is going to change its value.</param>
        /// <param name="value">The new value of the property.</param>
        /// <returns>The new value of the property.</returns>
        private static object OnPushButtonCollectionCoerceCallback(DependencyObject d, object value)
        {
            SoftKey control = d as SoftKey;
            var newCollection = value as DataCollectionPushButton;

            // At runtime, once loaded, the collection cannot be replaced. The current instance is
            // returned and the new value is dropped. In design mode, or before loading, the swap
            // goes ahead.
            if (control.IsLoaded && !DesignerProperties.GetIsInDesignMode(control))
            {
                return control.PushButtonCollections;
            }

            if (control.PushButtonCollections != value)
            {
                if (control.PushButtonCollections != null)
                {
                    foreach (PushButton button in control.PushButtonCollections)
                    {
                        button.MouseEnter -= new MouseEventHandler(control.pushButton_MouseEnter);
                    }

                    control.PushButtonCollections.CollectionChanged -= new NotifyCollectionChangedEventHandler(control.PushButtonCollectionsChanged);
                }

                if (newCollection != null)
                {
                    foreach (PushButton button in newCollection)
                    {
                        button.MouseEnter += new MouseEventHandler(control.pushButton_MouseEnter);
                    }

                    newCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(control.PushButtonCollectionsChanged);
                    control.newCollection = newCollection;

                    // Slots are cleared before the new buttons are assigned. Otherwise positions
                    // held by the old collection would be reported as duplicates.
                    if (control.positionOccupied != null)
                    {
                        for (int j = 0; j < control.positionOccupied.Length; j++)
                        {
                            control.positionOccupied[j] = -1;
                        }
                    }

                    if (newCollection.Count > 0)
                    {
                        // The collection index, not the position number, is stored per slot. A
                        // button with position 0, a position above the maximum, or a position
                        // shared with another button throws here, so an invalid collection can
                        // never be set.
                        int i = 0;
                        foreach (var newItem in newCollection)
                        {
                            control.AssignSoftKeyPushButtonPosition(
                                control,
                                newItem,
                                i);
                            i++;
                        }
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Method to override the Height property for the SoftKey component.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The new value to assign</param>
        /// <returns>The desired value assigned to the SoftKey component.</returns>
        protected static object CoerceSoftKeyHeight(DependencyObject d, object value)
        {
            SoftKey control = d as SoftKey;
            if (control.parentPanel != null)
            {
                // A NaN Height means the parent is sized by layout, so its ActualHeight is used.
                double parentHeight = double.IsNaN(control.parentPanel.Height) ? control.parentPanel.ActualHeight : control.parentPanel.Height;
                if (parentHeight >= Constants.DefaultSoftKeyHeight)
                {
                    // The bar is never taller than its default height, and it shrinks to the
                    // parent's height when the parent is smaller.
                    return Constants.DefaultSoftKeyHeight;
                }
                else
                {
                    return parentHeight;
                }

            }

            return Constants.DefaultSoftKeyHeight;
        }

        /// <summary>
        /// Method to override the Width property for the SoftKey component.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The new value to assign</param>
        /// <returns>The desired value assigned to the SoftKey component.</returns>
        protected static object CoerceSoftKeyWidth(DependencyObject d, object value)
        {
            SoftKey control = d as SoftKey;

            if (control.parentPanel != null)
            {
                double parentWidth = double.IsNaN(control.parentPanel.Width) ? control.parentPanel.ActualWidth : control.parentPanel.Width;
                // The width always follows the parent panel once one is known. Until then, the
                // requested value passes through unchanged.
                return parentWidth;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Method to override the Bottom property for the SoftKey component.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The new value to assign</param>
        /// <returns>The desired value assigned to the SoftKey component.</returns>
        private static object CoerceSoftKeyCanvasBottom(DependencyObject d, object value)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                // In design mode the bar is pushed below the page by its own height. It therefore
                // sits just under the page instead of covering it. At runtime it docks at bottom
                // 0.
                return -((double)d.GetValue(HeightProperty));
            }

            return 0d;
        }

        /// <summary>
        /// Method to override the Top property for the SoftKey component.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The new value to assign</param>
        /// <returns>The desired value assigned to the SoftKey component.</returns>
        private static object CoerceSoftKeyCanvasTop(DependencyObject d, object value)
        {
            SoftKey control = d as SoftKey;
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                if (control.parentPanel != null)
                {
                    // In design mode Top is the parent's height, which places the bar directly
                    // beneath the page. A NaN Height falls back to ActualHeight.
                    return double.IsNaN(control.parentPanel.Height) ? control.parentPanel.ActualHeight : control.parentPanel.Height;
                }
                else
                {
                    return 0d;
                }
            }

            // At runtime Top is left unset, so Canvas.Bottom alone positions the bar.
            return double.NaN;
        }

        /// <summary>
        /// Method to override the Right property for the SoftKey component.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The new value to assign</param>
        /// <returns>The desired value assigned to the SoftKey component.</returns>
        private static object CoerceSoftKeyCanvasRight(DependencyObject d, object value)
        {
            // Right is always unset and Left is always 0, so the bar spans the parent from its
            // left edge.
            return double.NaN;
        }

        /// <summary>
        /// Method to override the Left property for the SoftKey component.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The new value to assign</param>
        /// <returns>The desired value assigned to the SoftKey component.</returns>
        private static object CoerceSoftKeyCanvasLeft(DependencyObject d, object value)
        {
            // Pinned to the left edge whatever value is requested.
            return 0d;
        }

        /// <summary>
        /// This function makes the hit test for a console window return true.
        /// </summary>
        /// <param name="d">dependency object.</param>
        /// <param name="value">bool value.</param>
        /// <returns>the bool value to determine if the SoftKey control is visible for a hit test.</returns>
        private static object CoerceHitTestVisibleCallback(DependencyObject d, object value)
        {
            // Hit testing stays on whatever value is set.
            return true;
        }

        /// <summary>
        /// Method that is executed when the <see cref="WidthProperty"/> property value is changed.
        /// </summary>
        /// <param name="obj">The dependency object.</param>
        /// <param name="args">The arguments of the current change of the property.</param>
        private static void OnWidthChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = obj as SoftKey;
            var newValue = (double)args.NewValue;

            if (newValue > 0)
            {
                if (control.requiredWidth < newValue)
                {
                    control.buttonWidth = Constants.DefaultPushButtonWidth;
                    // With room to spare, buttons keep their default width and the extra space
                    // goes into the margins. For example, width 1000 over 8 slots gives 125 per
                    // slot. With buttons 80 wide, each side margin is 0.5 * (125 - 80) = 22.5.
                    control.sideMargin = 0.5 * ((newValue / control.MaximumNumberOfButtons) - control.buttonWidth);
                }
                else
                {
                    // When space is short, margins and button width shrink by the same ratio, so
                    // all slots still fit. For example, width 360 against a required 720 gives
                    // ratio 0.5, which halves both.
                    double ratio = newValue / control.requiredWidth;
                    control.sideMargin = Constants.DefaultSoftKeyButtonLeftMargin * ratio;
                    control.buttonWidth = Constants.DefaultPushButtonWidth * ratio;
                }
            }

            control.UpdateButtonMargins();
        }

        /// <summary>
        /// Method that is executed when the <see cref="HeightProperty"/> property value is changed.
        /// </summary>
        /// <param name="obj">The dependency object.</param>
        /// <param name="args">The arguments of the current change of the property.</param>
        private static void OnHeightChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = obj as SoftKey;
            var newValue = (double)args.NewValue;

            if (newValue > 0)
            {
                if (control.requiredHeight < newValue)
                {
                    control.buttonHeight = Constants.DefaultPushButtonHeight;
                    control.topMargin = Constants.DefaultSoftKeyButtonTopMargin;
                }
                else
                {
                    // Same proportional shrink as for width. When there is enough height, the
                    // default button height and top margin are restored.
                    double ratio = newValue / control.requiredHeight;
                    control.topMargin = Constants.DefaultSoftKeyButtonTopMargin * ratio;
                    control.buttonHeight = Constants.DefaultPushButtonHeight * ratio;
                }
            }

            control.UpdateButtonMargins();
            // The design-time Bottom and Top values depend on Height and on the parent's height,
            // so they must be recomputed after Height changes.
            control.CoerceValue(Canvas.BottomProperty);
            control.CoerceValue(Canvas.TopProperty);
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Called when the control template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {
                // Makes sure the Parent Height binding is reevaluated in case it is still not resolved
                this.CoerceValue(HeightProperty);
                this.CoerceValue(WidthProperty);
                this.CoerceValue(Canvas.BottomProperty);
                this.CoerceValue(Canvas.LeftProperty);
                this.CoerceValue(Canvas.TopProperty);
            }
            catch
            {
                // Throw a different ArgumentException for SoftKeyException.
                throw new ArgumentException(Common.Properties.Resources.GraphicPageException);
            }
        }

        /// <summary>
        /// Method overriding the Initialized event of the FrameworkElement class.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                foreach (PushButton item in this.PushButtonCollections)
                {
                    // At runtime the buttons take no keyboard focus, matching the bar itself.
                    item.Focusable = false;
                }
            }
        }

        /// <summary>
        /// Method to handle when the SizeChanged event is raised for the <see cref="Panel"/> component that contains this instance.
        /// </summary>
        /// <param name="sender">The owner of this event.</param>
        /// <param name="e">The parameters for the SizeChanged event.</param>
        private void ParentPanelSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.HeightChanged)
            {
                // Bottom and Top depend on the height, so all three are recomputed together.
                this.CoerceValue(HeightProperty);
                this.CoerceValue(Canvas.BottomProperty);
                this.CoerceValue(Canvas.TopProperty);
            }

            if (e.WidthChanged)
            {
                this.CoerceValue(WidthProperty);
            }
        }

        /// <summary>
        /// Method to handle when this instance is loaded in the <see cref="SoftKey"/> component.
        /// </summary>
        /// <param name="sender">The owner of this event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void SoftKeyLoaded(object sender, RoutedEventArgs e)
        {
            // The parent is only known after loading, and the size and position coercions all
            // depend on it.
            parentPanel = this.Parent as Panel;

            if (parentPanel != null)
            {
                // The bar follows later resizes of the parent panel.
                parentPanel.SizeChanged += new SizeChangedEventHandler(ParentPanelSizeChanged);
            }

            this.CoerceValue(HeightProperty);
            this.CoerceValue(WidthProperty);
            this.CoerceValue(Canvas.BottomProperty);
            this.CoerceValue(Canvas.TopProperty);
            this.UpdateButtonMargins();
            // At runtime the collection becomes read-only.
            this.PushButtonCollections.IsModifiable = DesignerProperties.GetIsInDesignMode(this);
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.ResolveButtonTextGenericNames();
            }
        }

        /// <summary>
        /// Method to override the <see cref="UIElement.MouseEnter"/> event of the inner <see cref="PushButton"/> objects.
        /// </summary>
        /// <param name="sender">The component informing this event.</param>
        /// <param name="e">The parameters of the event.</param>
        private void pushButton_MouseEnter(object sender, MouseEventArgs e)
        {
            var pbutton = sender as PushButton;
            if (pbutton != null && pbutton.IsEnabled)
            {
                (e.OriginalSource as FrameworkElement).Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Handles changes of the push button collection of the <see cref="SoftKey"/> component.
        /// </summary>
        /// <param name="sender">The component informing this event.</param>
        /// <param name="e">The parameters of the event.</param>
        private void PushButtonCollectionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SoftKey control = this;

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // The limit is checked against the constant, not against MaximumNumberOfButtons.
                // The exception message, however, shows the property value.
                if (control.PushButtonCollections.Count > Constants.MaximumNumberOfButtonsInSoftKey)
                {
                    throw new ArgumentException(Common.Properties.Resources.ArgumentNumberOfButttonExceptionFormat(control.MaximumNumberOfButtons));
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A reset empties the collection, so every slot is freed.
                for (int j = 0; j < control.positionOccupied.Length; j++)
                {
                    control.positionOccupied[j] = -1;
                }
            }

            // Before loading, removals and additions do not touch the slot table. When the
            // collection is set, the coerce callback rebuilds the whole table instead.
            if (!this.IsLoaded)
            {
                return;
            }

            if ((e.Action == NotifyCollectionChangedAction.Replace) ||
                   (e.Action == NotifyCollectionChangedAction.Remove))
            {
                if (e.OldItems != null)
                {
                    foreach (var oldItem in e.OldItems)
                    {
                        var item = oldItem as PushButton;
                        // This relies on the removed button's PositionNumber being in 1..maximum,
                        // since it indexes the slot table directly.
                        control.positionOccupied[SoftKey.GetPositionNumber(item) - 1] = -1;
                    }
                }
            }

            if ((e.Action == NotifyCollectionChangedAction.Add) ||
                    (e.Action == NotifyCollectionChangedAction.Replace))
            {
                foreach (var newItem in e.NewItems)
                {
                    var item = newItem as PushButton;
                    // Every item added in one event receives the same starting index. Single-item
                    // adds are what make this index exact.
                    var index = e.NewStartingIndex;
                    this.AssignSoftKeyPushButtonPosition(control, item, index);
                }
            }

            control.UpdateButtonMargins();
        }

        /// <summary>
        /// Adds the button to the collection for the SoftKeyComponent
        /// </summary>
        /// <param name="button">The PushButton Control.</param>
        /// <param name="newButtonPosition">New Button Position.</param>
        public void AddButton(object button, int newButtonPosition)
        {
            ITransaction wpfTransaction = this.CreateTransaction(this, "Adding SoftKey Button");

            PushButton btn = button as PushButton;
            // Each edit works on a clone so that the value pushed back through the property
            // descriptor is a different instance. The coerce callback then sees a change and
            // rebuilds the slot table, and the designer can record the step for undo. Setting the
            // same instance would do nothing, because the coerce callback only acts when the new
            // value differs.
            this.newCollection = (DataCollectionPushButton)this.PushButtonCollections.Clone();
            this.newCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(this.PushButtonCollectionsChanged);

            // When the target slot is taken, its current button is removed first, so adding to an
            // occupied slot replaces that button.
            if (this.positionOccupied[newButtonPosition - 1] != -1)
            {
                this.newCollection.RemoveAt(this.positionOccupied[newButtonPosition - 1]);
            }

            // The position is set before the add, because the collection-changed handler reads it
            // to claim the slot.
            SoftKey.SetPositionNumber(btn, newButtonPosition);
            this.newCollection.Add(btn);

            // The value is set through the property descriptor, not directly, so the designer sees
            // and records the change inside the open transaction.
            var pdSoftKey = TypeDescriptor.GetProperties(this)["PushButtonCollections"];
            if (pdSoftKey != null)
            {
                pdSoftKey.SetValue(this, this.newCollection);
            }

            // The captions of all current buttons are registered here. See RegisterGenericname for
            // the unregister-then-register rule.
            this.RegisterGenericname(btn.Text);
            this.CommitTransaction(wpfTransaction);
        }

        /// <summary>
        /// Update the real property of the Pushbutton collection in softKey.
        /// </summary>
        /// <param name="index">Index of the pushbutton collection.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">Value of the property.</param>
        public void UpdateButtonProperty(int index, string propertyName, object propertyValue)
        {
            this.newCollection = (DataCollectionPushButton)this.PushButtonCollections.Clone();
            this.newCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(this.PushButtonCollectionsChanged);

            // The index refers to the cloned collection, which has the same order as the current
            // one.
            var pd = TypeDescriptor.GetProperties(this.newCollection[index]);
            PropertyDescriptor pdProperty = pd[propertyName];
            if (pdProperty != null)
            {
                pdProperty.SetValue(this.newCollection[index], propertyValue);

                // Update UnresolvedTextProperties
                if (this.unresolvedTextProperties != null && propertyName.Equals("Text"))
                {
                    // This keeps the raw caption snapshot aligned with the edit. Otherwise a later
                    // resolve would bring back the old caption.
                    this.unresolvedTextProperties[index] = (string)propertyValue;
                }

                if (propertyName.Equals("Text") && this.genericNameComponent != null)
                {
                    this.RegisterGenericname((string)propertyValue);
                }
            }

            // Refreshes the Collection Object in the SoftKey to notify the observer to update the display
            // Always update here, but in PushButtonCollectionsChanged, we do not update when the control is not Loaded.
            // When ItemsPanel is a StackPanel, the PushButtons will be visible regardless loaded state changes.
            // Since PushButtons are dynamically added when SoftKey is Loaded,
            // one extra update (pdSoftKey.SetValue(this,this.newCollection)) will make it display properly.
            pdProperty = TypeDescriptor.GetProperties(this)["PushButtonCollections"];
            if (pdProperty != null)
            {
                pdProperty.SetValue(this, this.newCollection);
            }

            // The edited button in the new collection becomes the current selection. The instance
            // held before the edit belongs to the old collection.
            this.CurrentPushButton = this.newCollection[index];
            this.CurrentIndex = index;
        }

        /// <summary>
        /// Deletes the button from the collection.
        /// </summary>
        /// <param name="index">Index of the pushbutton to be deleted.</param>
        public void DeleteButton(int index)
        {
            ITransaction wpfTransaction = this.CreateTransaction(this, "Deleting Softkey Button");
            this.newCollection = (DataCollectionPushButton)this.PushButtonCollections.Clone();
            this.newCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(this.PushButtonCollectionsChanged);

            // The button leaves the collection. When the collection is set, the coerce callback
            // rebuilds the slot table, so the freed position becomes available again.
            this.newCollection.RemoveAt(index);

            var pdSoftKey = TypeDescriptor.GetProperties(this)["PushButtonCollections"];
            if (pdSoftKey != null)
            {
                pdSoftKey.SetValue(this, this.newCollection);
            }

            // This registers the remaining buttons' names again and nothing for the deleted
            // button.
            this.RegisterGenericname(string.Empty);
            this.CommitTransaction(wpfTransaction);
        }

        /// <summary>
        /// Method to update the Margin property of the internal PushButton components.
        /// </summary>
        private void UpdateButtonMargins()
        {
            // Layout works on the collection last assigned or built for editing, so it matches
            // what the coerce callback accepted.
            if (this.newCollection.Count > 0)
            {
                double horizontalSpacing = this.buttonWidth + (2 * this.sideMargin);
                double position = 0;

                foreach (PushButton button in this.newCollection)
                {
                    button.Margin = new Thickness(this.sideMargin, this.topMargin, this.sideMargin, this.topMargin);
                    button.Height = this.buttonHeight;
                    button.Width = this.buttonWidth;
                    position = GetPositionNumber(button);
                    // Each button is placed by its slot, not by its order in the collection. For
                    // example, position 3 with spacing 90 gives Left = (3 - 1) * 90 = 180, which
                    // leaves empty slots as gaps.
                    button.SetValue(Canvas.LeftProperty, (position - 1) * horizontalSpacing);
                }
            }
        }

        /// <summary>
        /// Sets PushButton Position.
        /// </summary>
        /// <param name="control">The Softkey Component.</param>
        /// <param name="newButton">The new PusButton.</param>
        /// <param name="index">The new Index to set.</param>
        private void AssignSoftKeyPushButtonPosition(SoftKey control, PushButton newButton, int index)
        {
            var buttonPosition = SoftKey.GetPositionNumber(newButton);

            // Valid positions are 1..the maximum. 0 is the attached property's default, so a
            // button whose position was never set is rejected here.
            if (buttonPosition == 0 || buttonPosition > Constants.MaximumNumberOfButtonsInSoftKey)
            {
                throw new ArgumentOutOfRangeException(
                    Common.Properties.Resources.ArgumentOutOfRangeException_ExceedRangeFormat(
                        this.GetType().ToString() + PositionNumberProperty.Name,
                        1.ToString(),
                        Constants.MaximumNumberOfButtonsInSoftKey.ToString()));
            }

            // Two buttons may not share a slot.
            if (control.positionOccupied[buttonPosition - 1] != -1)
            {
                throw new ArgumentException(Common.Properties.Resources.SoftKeyDuplicatePositionException);
            }

            control.positionOccupied[buttonPosition - 1] = index;
        }

        /// <summary>
        /// Method for the CoerceCallback of the FontSize property.
        /// </summary>
        /// <param name="d">the target dependency object.</param>
        /// <param name="value">the new value of the FontSize property.</param>
        /// <returns>The new value according to the coherence rules.</returns>
        private static object CoerceFontSizePropertyCallback(DependencyObject d, object value)
        {
            var comp = d as SoftKey;
            var twValue = (double)value;
            // The font size limits come from the shared coerce helper.
            return CoerceCallbackHelper.CoerceFontSize(comp, twValue);
        }

        /// <summary>
        /// Called when any dependency property on this <see cref="SoftKey"/> has changed.
        /// </summary>
        /// <param name="e">
        /// Event data that contains information about which property changed, and its old and new values.
        /// </param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.Name == DesignerProperties.IsInDesignModeProperty.Name
                && e.NewValue is bool)
            {
                bool isInDesignMode = (bool)e.NewValue;
                // Before loading, the collection stays editable so that content can still be
                // deserialized. After loading, editing follows the design mode.
                if (this.IsLoaded)
                {
                    this.PushButtonCollections.IsModifiable = isInDesignMode;
                }
                else
                {
                    this.PushButtonCollections.IsModifiable = true;
                }
            }
        }
        #endregion

        #region IRequireGraphicView members
        /// <summary>
        /// Sets the parent graphic view about this Component
        /// </summary>
        public IGraphicView CurrentView
        {
            set
            {
                this.graphicView = value;
                // Both handlers are removed again when the graphic file unloads.
                this.graphicView.GraphicFileLoaded += this.graphicView_GraphicFileLoaded;
                this.graphicView.GraphicFileUnloaded += this.graphicView_GraphicFileUnloaded;
            }
        }

        /// <summary>
        /// Handles the GraphicFileUnloaded event of the GraphicView object and unsubscribes from the graphic view events.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void graphicView_GraphicFileUnloaded(object sender, EventArgs e)
        {
            this.graphicView.GraphicFileLoaded -= this.graphicView_GraphicFileLoaded;
            this.graphicView.GraphicFileUnloaded -= this.graphicView_GraphicFileUnloaded;
        }

        /// <summary>
        /// Handles the GraphicFileLoaded event of the GraphicView object and resizes the canvas to hold this component.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void graphicView_GraphicFileLoaded(object sender, ContainerEventArgs e)
        {
            Panel gdiContainer = this.Parent as Panel;
            // The canvas grows by the bar's height, because in the designer the bar sits below the
            // page.
            this.graphicView.ResizeCanvas(gdiContainer.Width, gdiContainer.Height + this.Height);
        }
        #endregion

        #region IRequireGenericName Members

        /// <summary>
        /// Sets the <see cref="IGenericName"/> component.
        /// </summary>
        public IGenericName GenericNameComponent
        {
            set
            {
                if (value != null)
                {
                    this.SubscribeToGenericNameEvents(value);
                }
                else
                {
                    // A null value only unsubscribes. Resolving below then does nothing, because
                    // it requires a component.
                    this.UnSubscribeToGenericNameEvents();
                }

                this.genericNameComponent = value;

                // Captions are resolved immediately only if already loaded. Otherwise
                // SoftKeyLoaded resolves them at runtime.
                if (this.IsLoaded)
                {
                    this.ResolveButtonTextGenericNames();
                }
            }
        }

        /// <summary>
        /// Subscribe to Generic Name component events.
        /// </summary>
        /// <param name="value">The generic name.</param>
        private void SubscribeToGenericNameEvents(IGenericName value)
        {
            // Any handlers on the previous component are removed first, so replacing the component
            // never leaves double subscriptions.
            this.UnSubscribeToGenericNameEvents();

            value.GNNameChanged += new GNNameChangedEventHandler(this.OnGenericNameComponent_GNNameChanged);
            value.GenericNameRemoving += new GenericNameRemovingEventHandler(this.OnGenericNameComponent_GenericNameRemoving);
            // The bindings-changed handler is only attached at runtime. Unsubscribe applies the
            // same test, so the design-mode state must be the same at both times for the removal
            // to match.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                value.GNBindingsChanged += new GNBindingsChangedEventHandler(this.OnGenericNameComponent_GNBindingsChanged);
            }
        }

        /// <summary>
        /// Unsubscribe generic name events.
        /// </summary>
        private void UnSubscribeToGenericNameEvents()
        {
            if (this.genericNameComponent != null)
            {
                this.genericNameComponent.GNNameChanged -= new GNNameChangedEventHandler(this.OnGenericNameComponent_GNNameChanged);
                this.genericNameComponent.GenericNameRemoving -= new GenericNameRemovingEventHandler(this.OnGenericNameComponent_GenericNameRemoving);
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    this.genericNameComponent.GNBindingsChanged -= new GNBindingsChangedEventHandler(this.OnGenericNameComponent_GNBindingsChanged);
                }
            }
        }

        /// <summary>
        /// Process GN name changes on the text property for each push button.
        /// </summary>
        /// <param name="sender">The generic name component.</param>
        /// <param name="args">The event arguments.</param>
        private void OnGenericNameComponent_GNNameChanged(object sender, GenericNameChangedEventArgs args)
        {
            if (this.newCollection.Count > 0
                    && this.genericNameComponent != null)
            {
                for (int i = 0; i < this.newCollection.Count; i++)
                {
                    string text = this.newCollection[i].Text;
                    if (!string.IsNullOrEmpty(text))
                    {
                        if (PushButton.IsTextGenericName(text, this.genericNameComponent))
                        {
                            // Only renames raised for this component rewrite captions. Each
                            // rewrite goes through UpdateButtonProperty, so the collection is
                            // cloned and set again once per matching button.
                            if (args.Component == this)
                            {
                                string newTxt = PushButton.ChangeGenericName(text, args.OldGenericName, args.NewGenericName, args.IsCaseSensitive);
                                this.UpdateButtonProperty(i, "Text", newTxt);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes each generic name from the used generic names dictionary for each operation.
        /// </summary>
        /// <param name="sender">The generic name component.</param>
        /// <param name="args">The event arguments.</param>
        private void OnGenericNameComponent_GenericNameRemoving(object sender, GenericNameRemovingEventArgs args)
        {
            if (this.newCollection.Count > 0
                && this.genericNameComponent != null)
            {
                foreach (PushButton button in this.newCollection)
                {
                    string textProperty = button.Text;
                    if (!string.IsNullOrEmpty(textProperty))
                    {
                        // Requests this control made itself are skipped. Used names are only
                        // dropped when the removal targets this control.
                        if (args.Requester != this
                            && PushButton.IsTextGenericName(textProperty, this.genericNameComponent))
                        {
                            if (args.Control == this)
                            {
                                PushButton.RemoveUsedTextGenericNameInCollection(textProperty, args.GNToDelete, args.CaseSensitive);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To process modifying of GN name when a set is changed and the control is loaded.
        /// </summary>
        /// <param name="sender">The Generic name component.</param>
        /// <param name="args">The event arguments.</param>
        private void OnGenericNameComponent_GNBindingsChanged(object sender, GenericNameBindingsEventArgs args)
        {
            // Re-resolving is only needed when a whole set changes while the bar is on screen.
            if (args.IsSetChange && this.IsLoaded)
            {
                this.ResolveButtonTextGenericNames();
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Helper to create a new transaction.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="description">Description of the transaction.</param>
        /// <returns>Transaction instance.</returns>
        private ITransaction CreateTransaction(DependencyObject component, string description)
        {
            ITransaction transaction = null;
            IDesignerSurface designerSurface = this.GetDesignerSurface(component);

            // No new transaction is opened inside one that is already running. Null is returned
            // instead, and CommitTransaction ignores null, so the outer transaction owns the step.
            if (designerSurface != null && !designerSurface.TransactionManager.InTransaction)
            {
                transaction = designerSurface.TransactionManager.CreateTransaction(description);
            }

            return transaction;
        }

        /// <summary>
        /// Helper method to commit a transaction.
        /// </summary>
        /// <param name="transaction">The Transaction object.</param>
        private void CommitTransaction(ITransaction transaction)
        {
            if (transaction != null)
            {
                transaction.Commit();
                // This only clears the local parameter. The caller's reference is left unchanged.
                transaction = null;
            }
        }

        /// <summary>
        /// Returns the Wpf Designer Surface.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>The Wpf Designer Surface.</returns>
        private IDesignerSurface GetDesignerSurface(DependencyObject component)
        {
            IDesignerSurface designerSurface = null;
            if (DesignerManager.Instance.HasDesigner(component))
            {
                designerSurface = DesignerManager.Instance.GetDesigner(component);
            }

            return designerSurface;
        }

        /// <summary>
        /// Helper to register linkable name.
        /// </summary>
        /// <param name="text">The text property.</param>
        private void RegisterGenericname(string text)
        {
            if (DesignerProperties.GetIsInDesignMode(this) && this.genericNameComponent != null)
            {
                // The control's previous registrations are always dropped first, then the captions
                // of all current buttons are registered again in one call, because RegisterGN
                // replaces the names a control registered before.
                PushButton.UnregisterTextGenericNames(this, this.genericNameComponent);
                List<string> names = new List<string>();
                foreach (PushButton button in this.newCollection)
                {
                    if (PushButton.IsTextGenericName(button.Text, this.genericNameComponent))
                    {
                        names.Add(button.Text.Trim());
                    }
                }

                this.genericNameComponent.RegisterGN(this, names);
            }
        }

        /// <summary>
        /// Called when GD is loaded, bind each button text properties.
        /// </summary>
        private void ResolveButtonTextGenericNames()
        {
            if (this.newCollection.Count > 0
                    && this.genericNameComponent != null)
            {
                // The raw captions are captured once, on the first resolve. Later resolves start
                // again from these originals, not from already-resolved text, so a set change can
                // re-resolve them.
                if (this.unresolvedTextProperties == null)
                {
                    this.unresolvedTextProperties = new List<string>();
                    foreach (PushButton button in this.newCollection)
                    {
                        this.unresolvedTextProperties.Add(button.Text);
                    }
                }

                var unresolvedTextEnumerator = this.unresolvedTextProperties.GetEnumerator();
                foreach (PushButton button in this.newCollection)
                {
                    // The snapshot is read in step with the collection. It assumes the snapshot
                    // has one entry per button, in the same order.
                    unresolvedTextEnumerator.MoveNext();
                    string text = unresolvedTextEnumerator.Current;

                    if (!string.IsNullOrEmpty(text))
                    {
                        // Empty captions keep their current text.
                        button.Text = PushButton.ResolveTextGenericNames(this, text, this.genericNameComponent);
                    }
                }
            }
        }
        #endregion
    }
}
