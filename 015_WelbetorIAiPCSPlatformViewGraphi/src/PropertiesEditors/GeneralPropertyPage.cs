using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    /// <summary>
    /// Interaction logic for GeneralPropertyPage.xaml
    /// </summary>
    public partial class GeneralPropertyPage : PropertiesEditorBase
    {
        private const string propertyRenderTransform = "RenderTransform";

        /// <summary>
        /// These are compared with Component.GetType().Name, so a subclass with a different type
        /// name does not match.
        /// </summary>
        private static string processDataArrowType = "ProcessDataArrow";
        private static string processDataCharacterType = "ProcessDataCharacter";
        /// <summary>
        /// Property names on the arrow component; Length is written by both the width and height
        /// handlers, and which box edits it depends on GrowthDirection.
        /// </summary>
        private static string processDataArrowGrowthDirection = "GrowthDirection";
        private static string processDataArrowShapeWidth = "ShapeWidth";
        private static string processDataArrowShapeHeight = "ShapeHeight";
        private static string processDataArrowLength = "Length";

        /// <summary>
        /// Property paths passed to GetProperty, Update and the setters below; the four attached
        /// paths handled by SetAttachedPropertyForObject must match its case labels character for
        /// character.
        /// </summary>
        private static string propertyCanvasTop = "Canvas.Top";
        private static string propertyCanvasLeft = "Canvas.Left";
        private static string propertyPosition = "Position";
        private static string propertyHeight = "Height";
        private static string propertyWidth = "Width";
        private static string propertyShapeHeight = "ShapeHeight";
        private static string propertyShapeWidth = "ShapeWidth";
        private static string propertyIsEnabled = "IsEnabled";
        private static string propertyIsTabStop = "IsTabStop";
        private static string propertyVisibility = "Visibility";
        private static string propertyObjectName = "ComponentProperties.Name";
        private static string propertySetDebugData = "DebuggerProperties.SetDebugData";
        private static string propertySetDisplayCursor = "DisplayCursorProperties.DisplayCursor";
        /// <summary>
        /// The Activate check box reads and writes the Focusable property.
        /// </summary>
        private static string propertySetActivateTagObject = "Focusable";
        private static string propertyTabIndex = "TabIndex";
        private static string propertyComment = "Custom.Comment";

        /// <summary>
        /// Type names that select special handling; namePushButton is compared with the immediate
        /// base type's name, and the others with the component's own type name.
        /// </summary>
        private static string namePushButton = "PushButton";
        private static string nameView = "View";
        private static string nameIPCSLine = "IPCSLine";
        private static string nameIPCSPolyLine = "IPCSPolyLine";
        private static string nameIPCSMarker = "IPCSMarker";
        private static string nameIPCSPenTool = "IPCSPenTool"; 
        private static string nameConnector = "Connector";
        private static string nameIPCSRectangle = "IPCSRectangle";
        private static string nameIPCSEllipse = "IPCSEllipse";
        private static string nameIPCSCircle = "IPCSCircle";
        private static string nameIPCSFillArea = "IPCSFillArea";
        private static string nameIPCSArc = "IPCSArc";
        private static string nameIPCSSector = "IPCSSector";

        /// <summary>
        /// Last name and comment read from or written to the components; the focus-loss handlers
        /// skip the write when the text still equals them, and both are emptied for a
        /// multi-selection.
        /// </summary>
        private string oldObjectName;
        private string oldComment;

        /// <summary>
        /// Constructor for the GeneralPropertyPage.
        /// </summary>
        public GeneralPropertyPage()
        {
            // The named controls only exist after InitializeComponent, so all wiring below must
            // follow it.
            InitializeComponent();

            // Target ties each caption to the input box it describes.
            txtName.Target = tbxName;
            txtComment.Target = tbxComment;
            txtHorizontalLocation.Target = horizontalLocationValue.tbxValue;
            txtVerticalLocation.Target = verticalLocationValue.tbxValue;
            txtHeight.Target = heightValue.tbxValue;
            txtWidth.Target = widthValue.tbxValue;
            tabIndexTextNumber.Target = tabIndexButtonNumber.tbxValue;

            // Location and size boxes get their general ranges here; InitializeProperty later
            // narrows the size ranges for arrow and IShapeBounds components.
            horizontalLocationValue.MaxValue = Constants.MaxLocation;
            horizontalLocationValue.MinValue = Constants.MinLocation;
            horizontalLocationValue.ButtonClicked += new EventHandler(HorizontalLocationButtonClicked);
            horizontalLocationValue.TextChanged += new EventHandler(HorizontalLocationTextChanged);

            verticalLocationValue.MaxValue = Constants.MaxLocation;
            verticalLocationValue.MinValue = Constants.MinLocation;
            verticalLocationValue.ButtonClicked += new EventHandler(VerticalLocationButtonClicked);
            verticalLocationValue.TextChanged += new EventHandler(VerticalLocationTextChanged);

            heightValue.MaxValue = Constants.MaxSize;
            heightValue.MinValue = Constants.MinSize;
            heightValue.ButtonClicked += new EventHandler(HeightButtonClicked);
            heightValue.TextChanged += new EventHandler(HeightTextChanged);

            widthValue.MaxValue = Constants.MaxSize;
            widthValue.MinValue = Constants.MinSize;
            widthValue.ButtonClicked += new EventHandler(WidthButtonClicked);
            widthValue.TextChanged += new EventHandler(WidthTextChanged);

            // Spin buttons and typed text both go to one handler with no IsLoaded guard, so every
            // change is written at once; the range keeps the value non-negative and within int.
            tabIndexButtonNumber.ButtonClicked += new EventHandler(TabIndexButtonNumberChanged);
            tabIndexButtonNumber.TextChanged += new EventHandler(TabIndexButtonNumberChanged);
            tabIndexButtonNumber.MinValue = 0;
            tabIndexButtonNumber.MaxValue = Int32.MaxValue;

            // Angle changes go to the rotation handlers, which act only after the page has loaded.
            angleValue.ButtonClicked += new EventHandler(AngleButtonClicked);
            angleValue.TextChanged += new EventHandler(AngleTextChanged);
        }

        /// <summary>
        /// InitializeProperty
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();

            this.categoryName = Properties.Resources.PropertyPageLabel_General;

            // The tab-stop check box is collapsed for every kind of selection.
            chkTabStop.Visibility = Visibility.Collapsed;

            //Support Multi-Select
            if (this.Components.Count > 1)
            {
                // With several components selected, size, position, tab index, rotation and
                // display cursor are not offered. The stored name and comment are emptied, so any
                // non-empty text typed into those boxes is written to every selected component.
                // The check boxes are not read from any component in this branch.
                grpSize.IsEnabled = false;
                grpPosition.IsEnabled = false;
                tabIndexButtonNumber.Visibility = Visibility.Collapsed;
                tabIndexTextNumber.Visibility = Visibility.Collapsed;
                oldObjectName = string.Empty;
                oldComment = string.Empty;
                SetRotationVisibility(false);
                this.HideDisplayCursor();
            }
            else
            {
                // Locals for the single-component branch; lineControlPointer holds a marker's
                // Position point.
                object renderTransform;
                Direction shapeGrowth;
                Point lineControlPointer = new Point();
                bool isArrowShape = false;
                bool isLineShape = false;

                // Default-properties mode edits only name, comment, display cursor and the check
                // boxes below; size, position and rotation stay unavailable.
                if (PropertiesEditorBase.IsDefaultProperties == true)
                {
                    grpSize.IsEnabled = false;
                    grpPosition.IsEnabled = false;
                    oldObjectName = string.Empty;
                    oldComment = string.Empty;
                    tbxName.Text = (string)GetProperty(propertyObjectName);
                    oldObjectName = tbxName.Text;
                    tbxComment.Text = (string)GetProperty(propertyComment);
                    oldComment = tbxComment.Text;
                    SetRotationVisibility(false);
                    this.InitializeDisplayCursor();
                    // The tab index controls follow the display-cursor box and are enabled only
                    // while it is ticked.
                    this.EnableORDisableNavigationIndex(chkDisplayCursor.IsChecked.Value);
                }
                else
                {
                    //Set rotation for the Component
                    if (CanRotate((UIElement)this.Component))
                    {
                        // The rotation controls are shown only when CanRotate passes; a null
                        // RenderTransform leaves the angle box at its current value.
                        this.SetRotationVisibility(true);
                        renderTransform = GetProperty(propertyRenderTransform);
                        if (renderTransform != null)
                        {
                            angleValue.Value = TransformsHelper.GetTransformAngle((Transform)renderTransform);
                        }
                    }
                    else
                    {
                        this.SetRotationVisibility(false);
                    }
                    // Exact type-name matches set the flags that choose the size branch below.
                    if (this.Component.GetType().Name.Equals(processDataArrowType))
                    {
                        isArrowShape = true;
                    }
                    if ((this.Component.GetType().Name.Equals(nameIPCSLine)) ||
                        (this.Component.GetType().Name.Equals(nameIPCSPolyLine)) ||
                        (this.Component.GetType().Name.Equals(nameIPCSPenTool)) ||
                        (this.Component.GetType().Name.Equals(nameConnector)))
                    {
                        isLineShape = true;
                    }

                    //Changes for ArrowShape Component 
                    if (isArrowShape == true)
                    {
                        // For an arrow, both size boxes are capped 20 below MaxSize.
                        shapeGrowth = (Direction) GetProperty(processDataArrowGrowthDirection);
                        heightValue.MaxValue = Constants.MaxSize - 20;
                        widthValue.MaxValue = Constants.MaxSize - 20;


                        // A Left or Right arrow shows its fixed ShapeWidth in the disabled width
                        // box and edits Length through the height box; any other direction does
                        // the reverse. Both size handlers write Length, so the disabled box only
                        // displays a value.
                        if ((shapeGrowth.Equals(Direction.Left)) || (shapeGrowth.Equals(Direction.Right)))
                        {
                            widthValue.Value = (double) GetProperty(processDataArrowShapeWidth);
                            widthValue.IsEnabled = false;
                            txtWidth.IsEnabled = false;

                            heightValue.IsEnabled = true;
                            txtHeight.IsEnabled = true;
                            heightValue.Value = Convert.ToDouble(GetProperty(processDataArrowLength));
                        }
                        else
                        {
                            heightValue.Value = (double) GetProperty(processDataArrowShapeHeight);
                            heightValue.IsEnabled = false;
                            txtHeight.IsEnabled = false;

                            widthValue.IsEnabled = true;
                            txtWidth.IsEnabled = true;
                            widthValue.Value = Convert.ToDouble(GetProperty(processDataArrowLength));
                        }
                    }
                    else if (this.Component is IShapeBounds)
                    {
                        // IShapeBounds components are sized by ShapeWidth and ShapeHeight. The
                        // lower bound is MinPathShapeSize for line-like types, MinLineLength for
                        // the listed closed shapes and MinBasicShapeSize for the rest; both upper
                        // bounds become MaxShapeSize.
                        if (isLineShape == true)
                        {
                            heightValue.MinValue = Constants.MinPathShapeSize;
                            widthValue.MinValue = Constants.MinPathShapeSize;
                        }
                        else if ((this.Component.GetType().Name.Equals(nameIPCSRectangle)) ||
                                 (this.Component.GetType().Name.Equals(nameIPCSCircle)) ||
                                 (this.Component.GetType().Name.Equals(nameIPCSEllipse)) ||
                                 (this.Component.GetType().Name.Equals(nameIPCSFillArea)) ||
                                 (this.Component.GetType().Name.Equals(nameIPCSArc)) ||
                                 (this.Component.GetType().Name.Equals(nameIPCSSector)))
                        {
                            heightValue.MinValue = Constants.MinLineLength;
                            widthValue.MinValue = Constants.MinLineLength; 
                        }
                        else
                        {
                            heightValue.MinValue = Constants.MinBasicShapeSize;
                            widthValue.MinValue = Constants.MinBasicShapeSize; 
                        } 
                        widthValue.MaxValue = Constants.MaxShapeSize;
                        heightValue.MaxValue = Constants.MaxShapeSize; 

                        heightValue.Value = Convert.ToDouble(GetProperty(propertyShapeHeight));
                        widthValue.Value = Convert.ToDouble(GetProperty(propertyShapeWidth));
                    }
                    else if (this.Component.GetType().Name.Equals(nameIPCSMarker))
                    {
                        // A marker is a point: its size boxes are disabled and show 1, and its
                        // location comes from Position rather than the canvas values.
                        heightValue.IsEnabled = false;
                        widthValue.IsEnabled = false;
                        heightValue.Value = 1;
                        widthValue.Value = 1;
                    }
                    else
                    {
                        heightValue.Value = Convert.ToDouble(GetProperty(propertyHeight));
                        widthValue.Value = Convert.ToDouble(GetProperty(propertyWidth));
                    }

                    //Changes for line shape Component
                    if (this.Component.GetType().Name.Equals(nameIPCSMarker))
                    {
                        // Position is unboxed as a Point; for example (40, 25) puts 40 in the
                        // horizontal box and 25 in the vertical box.
                        lineControlPointer = (Point) GetProperty(propertyPosition);
                        horizontalLocationValue.Value = Convert.ToDouble(lineControlPointer.X);
                        verticalLocationValue.Value = Convert.ToDouble(lineControlPointer.Y);
                    }
                    else
                    {
                        // Every other component is placed by its Canvas.Left and Canvas.Top
                        // attached values.
                        horizontalLocationValue.Value = Convert.ToDouble(GetProperty(propertyCanvasLeft)); 
                        verticalLocationValue.Value  = Convert.ToDouble(GetProperty(propertyCanvasTop)); 
                    }
 
                    // Name and comment are remembered so the focus-loss handlers can tell whether
                    // the user changed them.
                    tbxName.Text = (string)GetProperty(propertyObjectName);
                    oldObjectName = tbxName.Text;

                    tbxComment.Text = (string)GetProperty(propertyComment);
                    oldComment = tbxComment.Text;

                    // Display cursor and tab index are offered only when TagObjectHelper supports
                    // a display cursor for this component; otherwise the check box and both tab
                    // index controls are collapsed.
                    if (TagObjectHelper.SupportDisplayCursor(this.Component))
                    {
                        InitializeDisplayCursor();
                        TryEnableNavigationIndex();
                    }
                    else
                    {
                        HideDisplayCursor();
                    }
                }

                // Any visibility other than Visible, such as Hidden or Collapsed, shows as
                // unticked, but ticking or unticking the box writes only Visible or Hidden.
                if ((Visibility) GetProperty(propertyVisibility) == Visibility.Visible)
                {
                    chkVisible.IsChecked = true;
                }
                else
                {
                    chkVisible.IsChecked = false;
                }

                // The visibility box is locked for types whose immediate base type is named
                // PushButton and for a type named View.
                if ((this.Component.GetType().BaseType.Name.Equals(namePushButton)) || (this.Component.GetType().Name.Equals(nameView)))
                {
                    chkVisible.IsEnabled = false;
                }

                // IsEnabled is unboxed directly, so GetProperty must return a bool here.
                chkEnabled.IsChecked = (bool) GetProperty(propertyIsEnabled);

                this.InitializeSetDebugData();

                // Activate reflects Focusable only for components that support tag objects; a null
                // value leaves the box as it is, and the box is disabled for unsupported
                // components.
                object supportActivateTagObject = GetProperty(propertySetActivateTagObject);

                if (TagObjectHelper.SupportTagObject(this.Component))
                {
                    if (supportActivateTagObject != null)
                    {
                        chkActivate.IsChecked = (bool)supportActivateTagObject;
                    }
                }
                else
                {
                    chkActivate.IsEnabled = false;
                }

                // Tab index is read only when reflection finds a public TabIndex property on the
                // component's type.
                if (this.Component.GetType().GetProperty(propertyTabIndex) != null)
                {
                    tabIndexButtonNumber.Value = Convert.ToDouble(GetProperty(propertyTabIndex));
                }
                
                // Don't set width and height of following components.
                // Because the actual width and height are calculated by the content of this object.
                if (DesignerHelper.IsGroup(this.Component) ||
                    this.Component.GetType().Name.Equals(processDataCharacterType))
                {
                    widthValue.IsEnabled = false;
                    txtWidth.IsEnabled = false;
                    heightValue.IsEnabled = false;
                    txtHeight.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// AngleTextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AngleTextChanged(object sender, EventArgs e)
        {
            // Typed angles rotate every selected component, not just the primary one, once the
            // page has loaded; RotateComponents skips any component that CanRotate rejects.
            if (this.IsLoaded == true)
            {
                RotateComponents(Components.GetEnumerator(), (double)angleValue.Value);
            }
        }

        /// <summary>
        /// AngleButtonClicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AngleButtonClicked(object sender, EventArgs e)
        {
            // The spin buttons take the same path as typed text.
            if (this.IsLoaded == true)
            {
                RotateComponents(Components.GetEnumerator(), (double)angleValue.Value);
            }
        }

        /// <summary>
        /// WidthTextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WidthTextChanged(object sender, EventArgs e)
        {
            // The IsLoaded guard keeps text changes raised before the page has loaded from being
            // written to the component. The target follows the same order as initialisation: arrow
            // Length first, then ShapeWidth for IShapeBounds, otherwise Width.
            if (this.IsLoaded == true)
            {
                if (this.Component.GetType().Name.Equals(processDataArrowType))
                {
                    UpdateNumericUpDownValue(widthValue, processDataArrowLength);
                }
                else if (this.Component is IShapeBounds)
                {
                    UpdateNumericUpDownValue(widthValue, propertyShapeWidth);
                }
                else
                {
                    UpdateNumericUpDownValue(widthValue, propertyWidth);
                }
            }
        }

        /// <summary>
        /// WidthButtonClicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WidthButtonClicked(object sender, EventArgs e)
        {
            // Unlike the text handler, this has no IsLoaded check and writes the box's current
            // value through Update.
            if (this.Component.GetType().Name.Equals(processDataArrowType))
            {
                Update(processDataArrowLength, widthValue.Value);
            }
            else if (this.Component is IShapeBounds)
            {
                Update(propertyShapeWidth, widthValue.Value);
            }
            else
            {
                Update(propertyWidth, widthValue.Value);
            }
        }

        /// <summary>
        /// HeightTextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeightTextChanged(object sender, EventArgs e)
        {
            // Mirrors WidthTextChanged for the height box; for an arrow, both boxes target Length.
            if (this.IsLoaded == true)
            {
                if (this.Component.GetType().Name.Equals(processDataArrowType))
                {
                    UpdateNumericUpDownValue(heightValue, processDataArrowLength);
                }
                else if (this.Component is IShapeBounds)
                {
                    UpdateNumericUpDownValue(heightValue, propertyShapeHeight);
                }
                else
                {
                    UpdateNumericUpDownValue(heightValue, propertyHeight);
                }
            }
        }

        /// <summary>
        /// HeightButtonClicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeightButtonClicked(object sender, EventArgs e)
        {
            // Height counterpart of WidthButtonClicked, also without an IsLoaded check.
            if (this.Component.GetType().Name.Equals(processDataArrowType))
            {
                Update(processDataArrowLength, heightValue.Value);
            }
            else if (this.Component is IShapeBounds)
            {
                Update(propertyShapeHeight, heightValue.Value);
            }
            else
            {
                Update(propertyHeight, heightValue.Value);
            }
        }

        /// <summary>
        /// VerticalLocationTextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VerticalLocationTextChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded == true)
            {
                // For a marker, both boxes are combined into one Position point, so a vertical
                // edit also rewrites X from the horizontal box; for example, boxes at 40 and 60
                // write (40, 60).
                if (this.Component.GetType().Name.Equals(nameIPCSMarker))
                {
                    Point controlPointer = new Point();
                    controlPointer.X = horizontalLocationValue.Value;
                    controlPointer.Y = verticalLocationValue.Value;

                    Update(propertyPosition, controlPointer);
                }
                else
                {
                    UpdateNumericUpDownValue(verticalLocationValue, propertyCanvasTop);
                }
            }
        }

        /// <summary>
        /// VerticalLocationButtonClicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VerticalLocationButtonClicked(object sender, EventArgs e)
        {
            // Same marker handling as the text path, without the IsLoaded guard.
            if (this.Component.GetType().Name.Equals(nameIPCSMarker))
            {
                Point controlPointer = new Point();
                controlPointer.X = horizontalLocationValue.Value;
                controlPointer.Y = verticalLocationValue.Value;

                Update(propertyPosition, controlPointer);
            }
            else
            {
                Update(propertyCanvasTop, verticalLocationValue.Value);
            }
        }

        /// <summary>
        /// HorizontalLocationTextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HorizontalLocationTextChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded == true)
            {
                // Horizontal counterpart of the vertical handler: a marker writes the combined
                // Position point, other components write Canvas.Left.
                if (this.Component.GetType().Name.Equals(nameIPCSMarker))
                {
                    Point controlPointer = new Point();
                    controlPointer.X = horizontalLocationValue.Value;
                    controlPointer.Y = verticalLocationValue.Value;

                    Update(propertyPosition, controlPointer);
                }
                else
                {
                    UpdateNumericUpDownValue(horizontalLocationValue, propertyCanvasLeft);
                }
            }
        }

        /// <summary>
        /// HorizontalLocationButtonClicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HorizontalLocationButtonClicked(object sender, EventArgs e)
        {
            // As in the text path, a marker writes the whole Position point; other components get
            // Canvas.Left through Update.
            if (this.Component.GetType().Name.Equals(nameIPCSMarker))
            {
                Point controlPointer = new Point();
                controlPointer.X = horizontalLocationValue.Value;
                controlPointer.Y = verticalLocationValue.Value;

                Update(propertyPosition, controlPointer);
            }
            else
            {
                Update(propertyCanvasLeft, horizontalLocationValue.Value);
            }
        }

        /// <summary>
        /// Runs on a keyboard focus change and writes the name to every selected component only
        /// when the text differs from oldObjectName. If the write throws, the message is shown, the
        /// focus change is marked handled and the box is highlighted. oldObjectName keeps the last
        /// accepted value, so leaving the box again retries the write.
        /// </summary>
        private void ObjectNameChanged(object sender, KeyboardFocusChangedEventArgs args)
        {
            TextBox tempTextBox = (TextBox)sender;

            try
            {
                if (oldObjectName.Equals(tempTextBox.Text) == false)
                {
                    // The name is an attached property, hence true for isAttachedProperty.
                    SetPropertyForComponents(Components.GetEnumerator(), propertyObjectName, tempTextBox.Text, true);
                    oldObjectName = tempTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                args.Handled = true;
                HighlightInput(tempTextBox);
            }
        }

        /// <summary>
        /// Unticking writes Hidden, not Collapsed, to every selected component through the
        /// plain-property path.
        /// </summary>
        private void IsVisibleClicked(object sender, RoutedEventArgs e)
        {
            if (chkVisible.IsChecked.Value == true)
            {
                SetPropertyForComponents(Components.GetEnumerator(), propertyVisibility, Visibility.Visible, false);
            }
            else
            {
                SetPropertyForComponents(Components.GetEnumerator(), propertyVisibility, Visibility.Hidden, false);
            }
        }

        /// <summary>
        /// IsEnabled goes through the descriptor path; a component without such a property is
        /// skipped without error.
        /// </summary>
        private void IsEnabledClicked(object sender, RoutedEventArgs e)
        {
            SetPropertyForComponents(Components.GetEnumerator(), propertyIsEnabled, chkEnabled.IsChecked.Value, false);
        }

        /// <summary>
        /// Tab stop is written only to the primary component through the base Update.
        /// </summary>
        private void IsTabStopClicked(object sender, RoutedEventArgs e)
        {
            if (chkTabStop.IsChecked.Value == true)
            {
                Update(propertyIsTabStop, true);
            }
            else
            {
                Update(propertyIsTabStop, false);
            }
        }

        /// <summary>
        /// Same compare, write and recovery pattern as ObjectNameChanged, using oldComment and the
        /// Custom.Comment attached property.
        /// </summary>
        private void CommentTextChanged(object sender, KeyboardFocusChangedEventArgs args)
        {
            TextBox tempTextBox = (TextBox)sender;

            try
            {
                if (oldComment.Equals(tempTextBox.Text) == false)
                {
                    SetPropertyForComponents(Components.GetEnumerator(), propertyComment, tempTextBox.Text, true);
                    oldComment = tempTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                args.Handled = true;
                HighlightInput(tempTextBox);
            }
        }

        /// <summary>
        /// The debug flag is an attached property written to every selected component.
        /// </summary>
        private void IsDataDebugClicked(object sender, RoutedEventArgs e)
        {
            SetPropertyForComponents(Components.GetEnumerator(), propertySetDebugData, chkDataDebug.IsChecked.Value, true);
        }

        /// <summary>
        /// Written through SetPropertyForObject, which drops the value for components that
        /// TagObjectHelper does not support.
        /// </summary>
        private void IsActivateTagObjectClicked(object sender, RoutedEventArgs e)
        {
            SetPropertyForComponents(Components.GetEnumerator(), propertySetActivateTagObject, chkActivate.IsChecked.Value, false);
        }

        /// <summary>
        /// The box value is formatted to text and parsed as int, so a fractional value such as 2.5
        /// produces text that int.Parse rejects. Any failure restores the box from the component's
        /// current TabIndex and shows the message. Both button clicks and typed text arrive here.
        /// </summary>
        private void TabIndexButtonNumberChanged(object sender, EventArgs e)
        {
            try
            {
                Update(propertyTabIndex, int.Parse(tabIndexButtonNumber.Value.ToString()));
            }
            catch (Exception ex)
            {
              tabIndexButtonNumber.Value = Convert.ToDouble(GetProperty(propertyTabIndex));
              MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The tab index controls are enabled with the display cursor only when the primary
        /// component has a TabIndex property; the flag itself goes to every selected component.
        /// </summary>
        private void IsDisplayCursorClicked(object sender, RoutedEventArgs e)
        {
            if (Component.GetType().GetProperty(propertyTabIndex) != null)
            {
                if (chkDisplayCursor.IsChecked == true)
                {
                    tabIndexButtonNumber.IsEnabled = true;
                    tabIndexTextNumber.IsEnabled = true;
                }
                else
                {
                    tabIndexButtonNumber.IsEnabled = false;
                    tabIndexTextNumber.IsEnabled = false;
                }
            }

            SetPropertyForComponents(Components.GetEnumerator(), propertySetDisplayCursor, chkDisplayCursor.IsChecked.Value, true);
        }

        /// <summary>
        /// First looks for a case-sensitive TypeDescriptor property of the given name and sets it
        /// if found. Otherwise the four known attached paths are set through their static setters,
        /// and any other name is ignored. The casts to DependencyObject, FrameworkElement, string
        /// and bool throw when the component or value has another type, and
        /// SetPropertyForComponents passes that exception on to its caller.
        /// </summary>
        private void SetAttachedPropertyForObject(object component, String propertyName, object value)
        {
            PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(component);

            PropertyDescriptor descriptor = propertyCollection.Find(propertyName, false);

            if (descriptor != null)
            {
                descriptor.SetValue(component, value);
            }
            else
            {
                switch (propertyName)
                {
                    case "ComponentProperties.Name":
                        ComponentProperties.SetName((DependencyObject)component, (string)value);
                        break;
                    case "Custom.Comment":
                        Custom.SetComment((FrameworkElement)component, (string)value);
                        break;
                    case "DebuggerProperties.SetDebugData":
                        DebuggerProperties.SetSetDebugData((DependencyObject)component, (bool)value);
                        break;
                    case "DisplayCursorProperties.DisplayCursor":
                        DisplayCursorProperties.SetDisplayCursor((FrameworkElement)component, (bool)value);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sets a plain property through its TypeDescriptor descriptor; a name the component does
        /// not expose is ignored. For Focusable, the write happens only on components that
        /// TagObjectHelper supports, so a mixed selection updates only those.
        /// </summary>
        private void SetPropertyForObject(object component, String propertyName, object value)
        {
            PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(component);

            PropertyDescriptor descriptor = propertyCollection.Find(propertyName, false);

            Boolean isEnable = true;

            if (propertyName.Equals(propertySetActivateTagObject))
            {
                isEnable = false;
                if (TagObjectHelper.SupportTagObject(component))
                {
                    isEnable = true;
                }
            }

            if (descriptor != null)
            {
                if (isEnable == true)
                {
                    descriptor.SetValue(component, value);
                }
            }
        }

        /// <summary>
        /// Opens a transaction only when none is active, so a call made inside an outer transaction
        /// joins it and leaves commit or cancel to the outer owner. The iterator splits the
        /// selection into all non-container children and the container list; children are set
        /// first, then each container that is a UIElement. On any exception, the transaction opened
        /// here is cancelled if it is still active, and the exception is rethrown for the caller to
        /// report.
        /// </summary>
        private void SetPropertyForComponents(IEnumerator components, string propertyName, object value, bool isAttachedProperty)
        {
            ITransaction transaction = null;

            if (designer.TransactionManager.InTransaction == false)
            {
                transaction = designer.TransactionManager.CreateTransaction("Update Object/s " + propertyName);
            }
            try
            {
                IComponentIteratorMultipleObjects iterator = ComponentIteratorFactory.CreateIterator<IComponentIteratorMultipleObjects>(components);

                // Set the property
                SetProperty(iterator.AllChildrenExceptContainer, propertyName, value, isAttachedProperty);

                // Set the property for the containers
                foreach (ContainerInfo containerInfo in iterator.AllContainerInfo)
                {
                    UIElement container = containerInfo.Container as UIElement;
                    if (container != null)
                    {
                        SetProperty(container, propertyName, value, isAttachedProperty);
                    }
                }

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch
            {
                if ((transaction != null) && designer.TransactionManager.InTransaction == true)
                {
                    transaction.Cancel();
                }

                throw;
            }
        }

        /// <summary>
        /// Applies the single-element overload to each element in turn; an exception stops the loop
        /// partway through.
        /// </summary>
        private void SetProperty(IEnumerable<UIElement> elements, string propertyName, object value, bool isAttachedProperty)
        {
            foreach (UIElement element in elements)
            {
                SetProperty(element, propertyName, value, isAttachedProperty);
            }
        }

        /// <summary>
        /// isAttachedProperty chooses between the attached-property setter and the plain descriptor
        /// setter.
        /// </summary>
        private void SetProperty(UIElement component, String propertyName, object value, bool isAttachedProperty)
        {
            if (isAttachedProperty)
            {
                SetAttachedPropertyForObject(component, propertyName, value);
            }
            else
            {
                SetPropertyForObject(component, propertyName, value);
            }
        }

        /// <summary>
        /// Uses the same open-only-if-none transaction rule as SetPropertyForComponents and rotates
        /// each enumerated component that CanRotate accepts to the given absolute angle. Items are
        /// cast to UIElement, so the enumeration must contain only UIElements.
        /// </summary>
        private void RotateComponents(IEnumerator components, double value)
        {
            ITransaction transaction = null;

            if (designer.TransactionManager.InTransaction == false)
            {
                transaction = designer.TransactionManager.CreateTransaction("Rotate Object/s - RenderTransform ");
            }
            while (components.MoveNext())
            {
                if (CanRotate((UIElement)components.Current))
                {
                    SetRotationForComponent((UIElement)components.Current, (double)value);
                }
            }

            if (transaction != null)
            {
                transaction.Commit();
            }
        }

        /// <summary>
        /// TransformsHelper.TransformRotate receives the difference between the requested and
        /// current angle; for example, current 30 and requested 45 pass 15. It returns the new
        /// transform and canvas position, which are written through case-insensitive descriptor
        /// lookups: RenderTransform first, then Canvas.Left and Canvas.Top.
        /// </summary>
        private void SetRotationForComponent(UIElement component, double value)
        {
            //Get the current angle
            double currentAngle = TransformsHelper.GetTransformAngle(component.RenderTransform);
            //Get the new angle

            double delta = value - currentAngle;

            //Assign transformation and new point values
            Transform newTransform;
            Point newPoint;
            TransformsHelper.TransformRotate(component, delta, out newTransform, out newPoint);
          
            PropertyDescriptor descriptor;
            descriptor = TypeDescriptor.GetProperties(component).Find(propertyRenderTransform, true);
            descriptor.SetValue(component, newTransform);

            descriptor = TypeDescriptor.GetProperties(component).Find(propertyCanvasLeft, true);
            descriptor.SetValue(component, newPoint.X);

            descriptor = TypeDescriptor.GetProperties(component).Find(propertyCanvasTop, true);
            descriptor.SetValue(component, newPoint.Y);
        }

        /// <summary>
        /// All three checks must pass: TransformsHelper must support rotating the element, the
        /// element must not be a group, and its type must be allowed by the rotation configuration,
        /// which is read again on every call.
        /// </summary>
        private bool CanRotate(UIElement component)
        {
            bool canRotate = false;

            //Cannot rotate Connectors, components in a group nor composite components - IA- 5022
            if (TransformsHelper.SupportsRotation(component) &&
                !DesignerHelper.IsGroup(component) &&
                IsSupportedInConfiguration(component.GetType()))
            {
                canRotate = true;
            }
            return canRotate;
        }

        /// <summary>
        /// Shows or collapses the rotation group, its label, caption and angle box together.
        /// </summary>
        private void SetRotationVisibility(bool visible)
        {
            if (visible) {
                grpRotation.Visibility = System.Windows.Visibility.Visible;
                lblRotation.Visibility = System.Windows.Visibility.Visible;
                txtAngle.Visibility = System.Windows.Visibility.Visible;
                angleValue.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                grpRotation.Visibility = System.Windows.Visibility.Collapsed;
                lblRotation.Visibility = System.Windows.Visibility.Collapsed;
                txtAngle.Visibility = System.Windows.Visibility.Collapsed;
                angleValue.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// An empty configured list allows every type. Otherwise the type's full name must exactly
        /// equal one entry under an ordinal, case-sensitive comparison, so an entry matches only
        /// that type and not its subclasses.
        /// </summary>
        private bool IsSupportedInConfiguration(Type componentType)
        {
            bool visible = false;

            StringCollection enabledTypeNames = ReadConfiguration();
            if (enabledTypeNames.Count < 1)
            {
                //When no component-specific enabling configured, all are enabled.
                visible = true;
            }
            else
            {
                //Look for configured component types
                StringEnumerator e = enabledTypeNames.GetEnumerator();
                while (e.MoveNext())
                {
                    if (e.Current.Equals(componentType.FullName.ToString()))
                    {
                        visible = true;
                        break;
                    }

                }
            }

            return visible;
        }

        /// <summary>
        /// Reads the PropertyPageRotationSupport client settings section through the project's own
        /// ConfigurationManager and collects the inner text of each setting's value; setting names
        /// are not used. A missing section or settings list yields an empty collection, which
        /// IsSupportedInConfiguration treats as allowing all types.
        /// </summary>
        private StringCollection ReadConfiguration()
        {
            StringCollection stringArray = new StringCollection();

            ClientSettingsSection clientSettingsSection;

            // config for GraphicComponentConfig
            clientSettingsSection = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration.ConfigurationManager.GetSection("GraphicComponentConfig/PropertyPageRotationSupport") as ClientSettingsSection;
            if (clientSettingsSection != null && clientSettingsSection.Settings != null)
            {
                foreach (SettingElement setting in clientSettingsSection.Settings)
                    stringArray.Add(setting.Value.ValueXml.InnerText);
            }
            
            return stringArray;

        }

        /// <summary>
        /// Ticks the box from the component's DisplayCursor attached value and writes that same
        /// value back through SetDisplayCursor.
        /// </summary>
        private void InitializeDisplayCursor()
        {
            chkDisplayCursor.IsChecked = DisplayCursorProperties.GetDisplayCursor((DependencyObject)Component);
            DisplayCursorProperties.SetDisplayCursor((FrameworkElement)Component, (bool)chkDisplayCursor.IsChecked);
        }

        /// <summary>
        /// Collapses the display-cursor box together with both tab index controls, since tab index
        /// editing depends on it.
        /// </summary>
        private void HideDisplayCursor()
        {
            tabIndexButtonNumber.Visibility = Visibility.Collapsed;
            tabIndexTextNumber.Visibility = Visibility.Collapsed;
            chkDisplayCursor.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Enables or disables the tab index caption and box together.
        /// </summary>
        private void EnableORDisableNavigationIndex(bool bflag)
        {
            tabIndexTextNumber.IsEnabled = bflag;
            tabIndexButtonNumber.IsEnabled = bflag;
        }

        /// <summary>
        /// With a TabIndex property, the tab index controls follow the display-cursor box. Without
        /// one, or when reflection finds more than one TabIndex property and throws
        /// AmbiguousMatchException, the box is reset to 0 and disabled.
        /// </summary>
        private void TryEnableNavigationIndex()
        {
            try
            {
                if (Component.GetType().GetProperty(propertyTabIndex) != null)
                {
                    EnableORDisableNavigationIndex(chkDisplayCursor.IsChecked.Value);
                }
                else
                {
                    tabIndexButtonNumber.Value = 0;
                    EnableORDisableNavigationIndex(false);
                }
            }
            catch (AmbiguousMatchException)
            {
                tabIndexButtonNumber.Value = 0;
                EnableORDisableNavigationIndex(false);
            }
        }

        /// <summary>
        /// Unsupported components get an unticked, disabled debug box. Supported ones show their
        /// SetDebugData attached value, and a true value is written back through SetSetDebugData.
        /// </summary>
        private void InitializeSetDebugData()
        {
            if (SupportSetDebugData(Component) == false)
            {
                chkDataDebug.IsChecked = false;
                chkDataDebug.IsEnabled = false;
            }
            else
            {
                chkDataDebug.IsEnabled = true;
                chkDataDebug.IsChecked = DebuggerProperties.GetSetDebugData(Component as DependencyObject);

                DependencyObject debugControl = Component as DependencyObject;
                if (debugControl != null && DebuggerProperties.GetSetDebugData(debugControl) == true)
                {
                    DebuggerProperties.SetSetDebugData(debugControl, true);
                }
            }
        }

        /// <summary>
        /// Check debug data setting support.
        /// </summary>
        /// <param name="component">Target component</param>
        /// <returns>True:Support, False:Not support</returns>
        private static bool SupportSetDebugData(object component)
        {
            // Null check.
            if (component == null)
            {
                return false;
            }

            // Check the attribute is given or not.
            object target = component;
            // A Windows Forms host is judged by its hosted control, so the attribute is looked for
            // on that control's type.
            IWindowsFormsHost windowsFormsHost = component as IWindowsFormsHost;
            if (windowsFormsHost != null)
            {
                target = windowsFormsHost.Control;
            }

            // Add ability to not supporting debug setting data using attribute.
            if (target.GetType().IsDefined(typeof(DoNotSupportDebugDataAttribute), false) == true)
            {
                // IsDefined is called with inherit false, so only an attribute on the exact
                // runtime type disables debug data; one on a base class does not.
                return false;
            }
            
            return true;
        }
    }
}
