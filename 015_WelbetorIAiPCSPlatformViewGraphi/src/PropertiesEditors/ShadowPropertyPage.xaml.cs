using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    /// <remarks>
    ///     This class represents a shadow property page.
    /// </remarks>
    public partial class ShadowPropertyPage : PropertiesEditorBase
    {
        #region Constants

        /// <summary>
        ///     GraphControlBase type name.
        /// </summary>
        private static string nameGraphControlBase = "GraphControlBase";

        /// <summary>
        ///     MultiDataSetGraphControlBase type name.
        /// </summary>
        private static string nameMultiDataSetGraphControlBase = "MultiDataSetGraphControlBase";
                
        /// <summary>
        ///     Name of ShadowColor.
        /// </summary>
        private static string propertyShadowColor = "ShadowColor";

        /// <summary>
        ///     Name of ShadowDepth.
        /// </summary>
        private static string propertyShadowDepth = "ShadowDepth";

        /// <summary>
        ///     Name of ShadowDirection.
        /// </summary>
        private static string propertyShadowDirection = "ShadowDirection";

        /// <summary>
        ///     Name of ShadowOpacity.
        /// </summary>
        private static string propertyShadowOpacity = "ShadowOpacity";

        /// <summary>
        ///     Name of ShadowVisibility (for GraphControl).
        /// </summary>
        private static string propertyShadowVisibility = "ShadowVisibility";

        /// <summary>
        ///     Name of ShadowEffect (for other components).
        /// </summary>
        private static string propertyShadowEffect = "ShadowEffect";
        
        /// <summary>
        ///     Name of Fill.
        /// </summary>
        private static string propertyFill = "Fill";
        
        /// <summary>
        ///     Name of Background.
        /// </summary>
        private static string propertyBackground = "Background";

        #endregion

        #region Internal Member Variables

        /// <summary>
        ///     Set true if the property is for graph controls.
        /// </summary>
        private bool isGraphControl;
        
        /// <summary>
        ///     Previous opacity value.
        /// </summary>
        private double oldOpacity;

        /// <summary>
        ///     Color type.
        /// </summary>
        private Type colorType = typeof(Brush);
        
        /// <summary>
        ///     Constructor.
        /// </summary>
        public ShadowPropertyPage()
        {
            // InitializeComponent creates the named controls, so it must run before the label
            // targets and handlers below are wired.
            InitializeComponent();

            // Set label target.
            this.txtDepth.Target = this.depthValue.tbxValue;
            // Access keys in the labels go to the inner text box of each NumericUpDown, so focus
            // lands in the editable field rather than on the composite control.
            this.txtDirection.Target = this.directionValue.tbxValue;
            this.txtOpacity.Target = this.tbxOpacity;

            // Add event handlers.
            this.colorPicker.ColorSelectionChanged += new System.EventHandler(this.SolidColorSelectionChanged);
            // Both the spin buttons and the text of each NumericUpDown are hooked, so a click and
            // a typed value each make their own update and transaction.
            this.directionValue.ButtonClicked += new System.EventHandler(this.DirectionButtonClicked);
            this.directionValue.TextChanged += new System.EventHandler(this.DirectionTextChanged);
            this.depthValue.ButtonClicked += new System.EventHandler(this.DepthButtonClicked);
            this.depthValue.TextChanged += new System.EventHandler(this.DepthTextChanged);
        }

        #endregion

        #region PropertiesEditorBase's Abstract Member Implementation

        /// <remarks>
        ///     This method initializes property sheet, gets the properties information for GraphControlBase child components,
        ///     and displays them on the property page.
        /// </remarks>
        public override void InitializeProperty ()
        {
            // Call His base class's method.
            base.InitializeProperty ();

            // Check whether graph control or not.
            if (this.Component.GetType().BaseType.Name.Equals(ShadowPropertyPage.nameGraphControlBase)
                || this.Component.GetType().BaseType.Name.Equals(ShadowPropertyPage.nameMultiDataSetGraphControlBase))
            {
                // Only the direct base type name is compared. A class that derives further down
                // from GraphControlBase or MultiDataSetGraphControlBase is handled as an ordinary
                // component.
                this.isGraphControl = true;
            }

            // Category name as PropertyTypeList
            this.categoryName = Common.Properties.Resources.PropertyPageLabel_Shadow;

            // Page initializing starts.
            this.isPageInitialized = true;

            // For graph control, get "ShadowColor", "ShadowDepth", "ShadowDirection", "ShadowOpacity" and "ShadowVisibility"
            // from He's Property object and let the page display them.
            if (this.isGraphControl)
            {
                // The color handler ignores changes while isPageInitialized is set, so loading the
                // picker here writes nothing back to the component. Graph controls keep the shadow
                // as separate properties, and ShadowColor is unboxed, so it must hold a Color
                // value rather than a brush.
                this.colorPicker.ColorBrush = new SolidColorBrush((Color)this.GetProperty(ShadowPropertyPage.propertyShadowColor));
                this.depthValue.Value = Convert.ToDouble(this.GetProperty(ShadowPropertyPage.propertyShadowDepth));
                this.directionValue.Value = Convert.ToDouble(this.GetProperty(ShadowPropertyPage.propertyShadowDirection));
                // oldOpacity is the value OpacityChanged compares against, so leaving the box with
                // unchanged text makes no update.
                this.oldOpacity = Convert.ToDouble(this.GetProperty(ShadowPropertyPage.propertyShadowOpacity));
                this.tbxOpacity.Text = this.GetProperty(ShadowPropertyPage.propertyShadowOpacity).ToString();
                // ShadowVisibility is unboxed as bool, so the property must hold a non-null bool.
                this.chkVisible.IsChecked = (bool)this.GetProperty(ShadowPropertyPage.propertyShadowVisibility);
            }
            else
            {
                // Get ShadowEffect and let the page display it.
                // Note. By DropShadowBitmapEffect, we can set ShadowColor, Opacity, Direction, Depth and Softness.
                DropShadowBitmapEffect shadowEffect = (DropShadowBitmapEffect)this.GetProperty(ShadowPropertyPage.propertyShadowEffect);
                // A null ShadowEffect means the component has no shadow. In that case the page
                // shows the defaults with Visible unchecked, and the component itself is left
                // unchanged.
                if (shadowEffect != null)
                {
                    // ShadowColor
                    this.colorPicker.ColorBrush = new SolidColorBrush (shadowEffect.Color);

                    // Depth
                    this.depthValue.Value = shadowEffect.ShadowDepth;

                    // Direction
                    this.directionValue.Value = shadowEffect.Direction;

                    // Opacity
                    this.oldOpacity = shadowEffect.Opacity;
                    this.tbxOpacity.Text = shadowEffect.Opacity.ToString();

                    // Visible
                    this.chkVisible.IsChecked = true;
                }
                else
                {
                    // ShadowColor
                    this.colorPicker.ColorBrush = new SolidColorBrush (Constants.DefaultShadowColor);

                    // Depth
                    this.depthValue.Value = Constants.DefaultShadowDepth;

                    // Direction
                    this.directionValue.Value = Constants.DefaultShadowDirection;

                    // Opacity
                    this.oldOpacity = Constants.DefaultShadowOpacity;
                    this.tbxOpacity.Text = Constants.DefaultShadowOpacity.ToString();

                    // Visible
                    this.chkVisible.IsChecked = false;
                }
            }

            // Update the page's enable/disable state.
            this.UpdateDisplay(this.chkVisible.IsChecked.Value);

            // Page initializing ends.
            this.isPageInitialized = false;
        }

        #endregion

        #region Internal Members

        /// <summary>
        ///     Update the page's enable/disable state.
        /// </summary>
        /// <param name="enable">
        ///     Set true to enable the controls, false to disable the controls.
        /// </param>
        private void UpdateDisplay (bool enable)
        {
            // The Visible checkbox is left enabled so that the shadow can always be switched back
            // on.
            this.colorPicker.IsEnabled = enable;
            this.depthValue.IsEnabled = enable;
            this.directionValue.IsEnabled = enable;
            this.tbxOpacity.IsEnabled = enable;
        }

        /// <summary>
        ///     Shadow ColorPicker's color selection change event handler.
        /// </summary>
        /// <param name="sender">
        ///     Sender object.
        /// </param>
        /// <param name="e">
        ///     Event argument.
        /// </param>
        private void SolidColorSelectionChanged(object sender, System.EventArgs e)
        {
            // This skips the change raised while InitializeProperty loads the picker, so opening
            // the page creates no transaction.
            if (!this.isPageInitialized)
            {
                // Start the transaction.
                ITransaction transaction = null;
                // A transaction is opened only when none is active. Inside an outer transaction,
                // transaction stays null and the outer owner commits or cancels.
                if (!this.designer.TransactionManager.InTransaction)
                {
                    transaction = this.designer.TransactionManager.CreateTransaction("Update Shadow Effect Color");
                }

                // Any exception cancels this handler's own transaction and is swallowed, so a
                // failed color change leaves no undo entry and shows no message.
                try
                {
                    // For graph control, set "ShadowColor" and "Shadow".
                    if (this.isGraphControl)
                    {
                        this.Update(ShadowPropertyPage.propertyShadowColor,
                                    (Color)ColorConverter.ConvertFromString(this.colorPicker.ColorName));
                        this.SetShadowEffect();
                    }

                    // For other components, set "ShadowEffect".
                    else
                    {
                        // For other components the new color is stored only while Visible is
                        // checked. Otherwise it stays on the page until the next SetShadowEffect
                        // call reads the picker.
                        if (this.chkVisible.IsChecked.Value)
                        {
                            this.SetShadowEffect();
                        }
                    }

                    // Commit the transaction.
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch
                {
                    // Cancel the transaction.
                    if (transaction != null)
                    {
                        transaction.Cancel();
                    }
                }
            }
        }

        /// <summary>
        ///     Set shadow effect.
        /// </summary>
        public void SetShadowEffect()
        {
            // For other components, get "Fill" to make shadow effect if "ShadowVisibility" is ON.
            // Note. "Fill" is used as the area for the shadow effect.
            if (!this.isGraphControl)
            {
                // For ShapeBounds component, get "Fill" (because "Background" is not used for drawing), 
                // For other components, get "Background".
                if (this.Component is Builder.Designer.Component.IShapeBounds
                    && !this.Component.GetType().Name.Equals("ProcessDataArrow"))
                {
                    // ProcessDataArrow implements IShapeBounds but is still routed to Background.
                    // Only the other shape components use Fill.
                    Brush brush = (Brush)this.GetProperty(ShadowPropertyPage.propertyFill);

                    // If "Fill" is not set, set "Fill" to Transparent
                    if (brush == null)
                    {
                        // A null Fill is replaced with Transparent so the effect has a painted
                        // area. IsVisibleClicked turns a transparent solid brush back into null
                        // when the shadow is switched off.
                        this.Update(ShadowPropertyPage.propertyFill, Brushes.Transparent);
                    }
                }
                else
                {
                    Brush brush = (Brush)this.GetProperty(ShadowPropertyPage.propertyBackground);
                    if (brush == null)
                    {
                        this.Update(ShadowPropertyPage.propertyBackground, Brushes.Transparent);
                    }
                }
            }

            // Set shadow parameters.
            DropShadowBitmapEffect shadowEffect = new DropShadowBitmapEffect();
            // Graph controls receive an effect with opacity 0.0, while the user's opacity lives in
            // their ShadowOpacity property.
            if (this.isGraphControl)
            {
                shadowEffect.Opacity = 0.0;
            }
            else
            {
                shadowEffect.Opacity = System.Convert.ToDouble(this.tbxOpacity.Text);
            }
            // ColorName must be a string ColorConverter accepts, such as a color name or
            // "#AARRGGBB", or this throws before anything is stored.
            shadowEffect.Color = (Color)ColorConverter.ConvertFromString(this.colorPicker.ColorName);
            shadowEffect.Direction = this.directionValue.Value;
            shadowEffect.ShadowDepth = this.depthValue.Value;
            // Softness cannot be edited on this page, so every rebuilt effect uses the default.
            shadowEffect.Softness = Constants.DefaultShadowSoftness;

            // Set "ShadowEffect" to the component.
            this.Update(ShadowPropertyPage.propertyShadowEffect, shadowEffect);
        }
        
        /// <summary>
        ///     Shadow value changed event handler.
        /// </summary>
        /// <param name="sender">
        ///     Sender object.
        /// </param>
        /// <param name="args">
        ///     Event argument.
        /// </param>
        private void OpacityChanged(object sender, KeyboardFocusChangedEventArgs args)
        {
            // This runs on PreviewLostKeyboardFocus, so setting Handled cancels the focus move and
            // keeps the user in the box to correct the value.
            TextBox textBox = (TextBox)sender;
            if (textBox.Text != "" || textBox.Text != null)
            {
                // Check whether it is double.
                double opacity = 0;
                try
                {
                    // The text is parsed with the current culture. For example, "0,5" parses as
                    // 0.5 only where comma is the decimal separator.
                    opacity = Convert.ToDouble(textBox.Text);
                }
                catch (System.Exception exp)
                {
                    // The inner exception's message is preferred when there is one.
                    if (exp.InnerException != null)
                    {
                        System.Windows.MessageBox.Show(exp.InnerException.Message);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(exp.Message);
                    }
                    args.Handled = true;
                    PropertiesEditorBase.HighlightInput (textBox);
                    return;
                }

                // Set opacity if value changed.
                if (!this.oldOpacity.Equals(opacity))
                {
                    // Start the transaction.
                    ITransaction transaction = null;
                    if (!this.designer.TransactionManager.InTransaction)
                    {
                        transaction = this.designer.TransactionManager.CreateTransaction("Update Shadow Effect Opacity");
                    }

                    try
                    {
                        // For graph control, set "ShadowOpacity" and "ShadowEffect".
                        if (this.isGraphControl)
                        {
                            // ShadowOpacity is written before the effect is rebuilt, so both
                            // changes share one undo step.
                            this.Update(ShadowPropertyPage.propertyShadowOpacity, opacity);
                            this.SetShadowEffect();
                        }

                        // For other components, set "ShadowEffect".
                        else
                        {
                            // For other components SetShadowEffect reads the opacity text itself.
                            // The change is applied only while Visible is checked.
                            if (this.chkVisible.IsChecked.Value)
                            {
                                this.SetShadowEffect();
                            }
                        }

                        // Commit the transaction.
                        if (transaction != null)
                        {
                            transaction.Commit();
                        }
                        this.oldOpacity = opacity;
                    }
                    catch (System.Exception exp)
                    {
                        // Cancel the transaction.
                        if (transaction != null)
                        {
                            transaction.Cancel();
                        }
                        // Unlike the other handlers, a failure here is reported to the user, and
                        // focus stays on the box.
                        System.Windows.MessageBox.Show(exp.Message);
                        args.Handled = true;
                        PropertiesEditorBase.HighlightInput (textBox);
                    }
                }
            }
        }

        /// <summary>
        ///     "IsVisible" checkbox click event handler.
        /// </summary>
        /// <param name="sender">
        ///     Sender object.
        /// </param>
        /// <param name="e">
        ///     Event argument.
        /// </param>
        private void IsVisibleClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Update the enable/disable state.
            this.UpdateDisplay(this.chkVisible.IsChecked.Value);

            // Start the transaction.
            ITransaction transaction = null;
            // UpdateDisplay has already run outside the transaction, so the controls follow the
            // checkbox even if the update below is cancelled.
            if (!this.designer.TransactionManager.InTransaction)
            {
                transaction = this.designer.TransactionManager.CreateTransaction("Update Shadow Effect");
            }

            try
            {
                // For graph control
                if (this.isGraphControl)
                {
                    // If "IsVisible" is chacked, set "ShadowVisibility" to true.
                    if (this.chkVisible.IsChecked.Value)
                    {
                        // For graph controls the visibility flag and the rebuilt effect change
                        // together in one transaction.
                        this.Update(ShadowPropertyPage.propertyShadowVisibility, true);
                    }
                    // Otherwise, set "ShadowVisibility" to false.
                    else
                    {
                        this.Update(ShadowPropertyPage.propertyShadowVisibility, false);
                    }

                    // Set "ShadowEffect".
                    this.SetShadowEffect();
                }

                // For other components
                else
                {
                    // If "IsVisible" is checked, set "ShadowEffect".
                    if (this.chkVisible.IsChecked.Value)
                    {
                        // Switching on may also set a transparent Fill or Background through
                        // SetShadowEffect.
                        this.SetShadowEffect();
                    }
                    // If "IsVisible" is not checked, set "ShadowEffect" to null.
                    else
                    {
                        // Reset "Fill"/"Background" if transparent
                        if (this.Component is Builder.Designer.Component.IShapeBounds
                            && !this.Component.GetType().Name.Equals("ProcessDataArrow"))
                        {
                            // Only a SolidColorBrush whose color is exactly Colors.Transparent is
                            // cleared. Any other brush the user set is kept when the shadow is
                            // switched off.
                            Brush brush = (Brush)this.GetProperty(ShadowPropertyPage.propertyFill);
                            if (brush != null && brush.GetType().Equals(typeof(SolidColorBrush)))
                            {
                                Color color = ((SolidColorBrush)brush).Color;
                                if (color.Equals(Colors.Transparent))
                                {
                                    this.Update(ShadowPropertyPage.propertyFill, null);
                                }
                            }
                        }
                        else
                        {
                            Brush brush = (Brush)this.GetProperty(ShadowPropertyPage.propertyBackground);
                            if (brush != null && brush.GetType().Equals(typeof(SolidColorBrush)))
                            {
                                if (((SolidColorBrush)brush).Color.Equals(Colors.Transparent))
                                {
                                    this.Update(ShadowPropertyPage.propertyBackground, null);
                                }
                            }
                        }

                        // A null ShadowEffect is what InitializeProperty reads as a component
                        // without a shadow.
                        this.Update(ShadowPropertyPage.propertyShadowEffect, null);
                    }
                }

                // Commit the transaction.
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch
            {
                // Cancel the transaction.
                if (transaction != null)
                {
                    transaction.Cancel();
                }
            }
        }

        /// <summary>
        ///     "ShadowDepth" numeric updown text changed event handler.
        /// </summary>
        /// <param name="sender">
        ///     Sender object.
        /// </param>
        /// <param name="e">
        ///     Event argument.
        /// </param>
        private void DepthTextChanged(object sender, System.EventArgs e)
        {
            // TextChanged raised before the page is loaded is ignored, so values set
            // programmatically at that point write nothing.
            if (this.IsLoaded)
            {
                // Start the transaction.
                ITransaction transaction = null;
                if (!this.designer.TransactionManager.InTransaction)
                {
                    transaction = this.designer.TransactionManager.CreateTransaction("Update Shadow Effect");
                }

                try
                {
                    // For graph control
                    if (this.isGraphControl)
                    {
                        // Update "ShadowDepth" and set "ShadowEffect" if value changed.
                        this.UpdateNumericUpDownValue(depthValue, ShadowPropertyPage.propertyShadowDepth);
                        // SetShadowEffect reads depthValue.Value, so the effect uses the same
                        // depth just written to ShadowDepth.
                        this.SetShadowEffect();
                    }

                    // For other components
                    else
                    {
                        // Set "ShadowEffect" if it's visible.
                        if (this.chkVisible.IsChecked.Value)
                        {
                            this.SetShadowEffect();
                        }
                    }

                    // Commit the transaction.
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch
                {
                    // Cancel the transaction.
                    if (transaction != null)
                    {
                        transaction.Cancel();
                    }
                }
            }
        }

        /// <summary>
        ///     "ShadowDepth" updown button click event handler.
        /// </summary>
        /// <param name="sender">
        ///     Sender object.
        /// </param>
        /// <param name="e">
        ///     Event argument.
        /// </param>
        private void DepthButtonClicked(object sender, System.EventArgs e)
        {
            // Start the transaction.
            ITransaction transaction = null;
            // There is no IsLoaded check here, because a button click can only come from a loaded
            // page.
            if (!this.designer.TransactionManager.InTransaction)
            {
                transaction = this.designer.TransactionManager.CreateTransaction("Update Shadow Effect");
            }

            try
            {
                // For graph control
                if (this.isGraphControl)
                {
                    // Set "ShadowDepth" and "ShadowEffect".
                    this.Update(ShadowPropertyPage.propertyShadowDepth, depthValue.Value);
                    this.SetShadowEffect();
                }

                // For other components
                else
                {
                    // Set "ShadowEffect" if it's visible.
                    if (this.chkVisible.IsChecked.Value)
                    {
                        this.SetShadowEffect();
                    }
                }

                // Commit the transaction.
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch
            {
                // Cancel the transaction.
                if (transaction != null)
                {
                    transaction.Cancel();
                }
            }
        }

        /// <summary>
        ///     "ShadowDirection" numeric updown text changed event handler.
        /// </summary>
        /// <param name="sender">
        ///     Sender object.
        /// </param>
        /// <param name="e">
        ///     Event argument.
        /// </param>
        private void DirectionTextChanged(object sender, System.EventArgs e)
        {
            // This uses the same IsLoaded guard as DepthTextChanged.
            if (this.IsLoaded)
            {
                // Start the transaction.
                ITransaction transaction = null;
                if (!this.designer.TransactionManager.InTransaction)
                {
                    transaction = this.designer.TransactionManager.CreateTransaction("Update Shadow Effect");
                }

                try
                {
                    // For graph control
                    if (this.isGraphControl)
                    {
                        // Update "ShadowDirection" and set "ShadowEffect" if value changed.
                        this.UpdateNumericUpDownValue(this.directionValue, ShadowPropertyPage.propertyShadowDirection);
                        // SetShadowEffect reads directionValue.Value, so the effect matches the
                        // ShadowDirection just written.
                        this.SetShadowEffect();
                    }

                    // For other components
                    else
                    {
                        // Set "ShadowEffect" if it's visible.
                        if (this.chkVisible.IsChecked.Value)
                        {
                            this.SetShadowEffect();
                        }
                    }

                    // Commit the transaction.
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch
                {
                    // Cancel the transaction.
                    if (transaction != null)
                    {
                        transaction.Cancel();
                    }
                }
            }
        }
        
        /// <summary>
        ///     "ShadowDirection" updown button click event handler.
        /// </summary>
        /// <param name="sender">
        ///     Sender object.
        /// </param>
        /// <param name="e">
        ///     Event argument.
        /// </param>
        private void DirectionButtonClicked(object sender, System.EventArgs e)
        {
            // Start the transaction.
            ITransaction transaction = null;
            if (!this.designer.TransactionManager.InTransaction)
            {
                transaction = this.designer.TransactionManager.CreateTransaction("Update Shadow Effect");
            }

            try
            {
                // For graph control
                if (this.isGraphControl)
				{
                    // Set "ShadowDirection" and "ShadowEffect".
					this.Update(ShadowPropertyPage.propertyShadowDirection, directionValue.Value);
					this.SetShadowEffect();
                }

                // For other component
                else
				{
                    // Set "ShadowEffect" if it's visible.
					if (this.chkVisible.IsChecked.Value)
					{
						this.SetShadowEffect();
					}
				}

                // Commit the transaction.
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch
            {
                // Cancel the transaction.
                if (transaction != null)
                {
                    transaction.Cancel();
                }
            }
        }
        #endregion
    }
}
