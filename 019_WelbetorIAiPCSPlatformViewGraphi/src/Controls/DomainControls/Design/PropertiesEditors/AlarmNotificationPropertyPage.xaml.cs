/*
 * Edits an alarm notification component's warning sign and text settings on a property page.
 * InitializeProperty fills the sign type list and copies each named property from the component
 * into the inputs. It holds isPageInitialized true meanwhile, so WarningSignTypeChanged refreshes
 * the inputs without writing the type back. After loading, numeric editors write through Update on
 * button clicks, or through UpdateNumericUpDownValue on text changes. Text boxes write on focus
 * loss only when their text differs from the last stored value kept in the old* fields, and
 * choosing the sign type switches between the text inputs and the picture inputs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    public partial class AlarmNotificationPropertyPage : PropertiesEditorBase
    {
        private static string propertyWarningSignLocationX = "WarningSignLocationX";
        private static string propertyWarningSignLocationY = "WarningSignLocationY";
        private static string propertyWarningSignRotationAngle = "WarningSignRotationAngle";
        private static string propertyWarningSignPicture = "WarningSignPicture";
        private static string propertyWarningSignText = "WarningSignText";
        /// <summary>
        /// Doubles as the name of the enum value WarningSignType.Text in WarningSignTypeChanged, so
        /// renaming either the string or the enum value changes which branch is taken there.
        /// </summary>
        private static string propertyText = "Text";
        private static string propertyWarningSignPictureSizeHeight = "WarningSignPictureSizeHeight";
        private static string propertyWarningSignPictureSizeWidth = "WarningSignPictureSizeWidth";
        private static string propertyTextVisibility = "TextVisibility";
        private static string propertyWarningSignType = "WarningSignType";
        /// <summary>
        /// Last values known to be stored on the component for the three free-text inputs;
        /// focus-loss handlers compare against them to skip unchanged text and advance them only
        /// after Update succeeds.
        /// </summary>
        private string oldUri = "";
        private string oldWarningSignText = "";
        private string oldControlText = "";    

        public AlarmNotificationPropertyPage()
        {
            InitializeComponent();
            // Links each caption to the input it labels; the numeric editors are linked through
            // their TargetElement rather than through the editor itself.
            this.txtAngle.Target = this.angleValue.TargetElement;
            this.txtHeight.Target = this.heightValue.TargetElement;
            this.txtHorizontalLocation.Target = this.horizontalLocationValue.TargetElement;
            this.txtPicture.Target = this.tbxPicture;
            this.txtText.Target = this.tbxControlText;
            this.txtType.Target = this.cboxWarningSignTypes;
            this.txtVerticalLocation.Target = this.verticalLocationValue.TargetElement;
            this.txtWarningSignText.Target = this.tbxWarningSignText;
            this.txtWidth.Target = this.widthValue.TargetElement;

            // Each numeric editor reports two events: ButtonClicked writes its Value at once,
            // while TextChanged goes through UpdateNumericUpDownValue and only once the page is
            // loaded.
            this.horizontalLocationValue.ButtonClicked += new System.EventHandler(this.HorizontalLocationButtonClicked);
            this.horizontalLocationValue.TextChanged += new System.EventHandler(this.HorizontalLocationTextChanged);
            this.verticalLocationValue.ButtonClicked += new System.EventHandler(this.VerticalLocationButtonClicked);
            this.verticalLocationValue.TextChanged += new System.EventHandler(this.VerticalLocationTextChanged);
            this.heightValue.ButtonClicked += new System.EventHandler(this.HeightButtonClicked);
            this.heightValue.TextChanged += new System.EventHandler(this.HeightTextChanged);
            this.widthValue.ButtonClicked += new System.EventHandler(this.WidthButtonClicked);
            this.widthValue.TextChanged += new System.EventHandler(this.WidthTextChanged);
            this.angleValue.ButtonClicked += new System.EventHandler(this.RotationAngleButtonClicked);
            this.angleValue.TextChanged += new System.EventHandler(this.RotationAngleTextChanged);
        }

        public override void InitializeProperty()
        {
            base.InitializeProperty();

            // Takes the runtime type name of the edited component, so a subclass instance yields
            // its own name rather than a fixed string.
            this.categoryName = this.Component.GetType().Name;

            // Stays true until the end of this method, so a WarningSignTypeChanged raised by the
            // loading below skips its Update call.
            isPageInitialized = true;


            // Cleared first so repeated calls do not duplicate entries; each item pairs the enum
            // value with its localized display name.
            this.cboxWarningSignTypes.Items.Clear();
            this.cboxWarningSignTypes.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            foreach (WarningSignType warningSignType in Enum.GetValues(typeof(WarningSignType)))
            {
                this.cboxWarningSignTypes.Items.Add(new SelectionItem(warningSignType, GetLocalizedEnumDisplayName(typeof(WarningSignType), warningSignType)));
            }

            // If these assignments raise TextChanged before the page is loaded, the IsLoaded
            // checks in the handlers keep them from being written back.
            this.horizontalLocationValue.Value = Convert.ToDouble(GetProperty(AlarmNotificationPropertyPage.propertyWarningSignLocationX));
            this.verticalLocationValue.Value = Convert.ToDouble(GetProperty(AlarmNotificationPropertyPage.propertyWarningSignLocationY));
            this.angleValue.Value = Convert.ToDouble(GetProperty(AlarmNotificationPropertyPage.propertyWarningSignRotationAngle));

            // Also sets oldUri, so the picture box starts out counted as unchanged.
            SetWarningSignPictureUri();

            this.tbxWarningSignText.Text = GetProperty(AlarmNotificationPropertyPage.propertyWarningSignText).ToString();
            this.oldWarningSignText = this.tbxWarningSignText.Text;

            this.tbxControlText.Text = GetProperty(AlarmNotificationPropertyPage.propertyText).ToString();
            this.oldControlText = this.tbxControlText.Text;

            this.heightValue.Value = Convert.ToDouble(GetProperty(AlarmNotificationPropertyPage.propertyWarningSignPictureSizeHeight));
            this.widthValue.Value = Convert.ToDouble(GetProperty(AlarmNotificationPropertyPage.propertyWarningSignPictureSizeWidth));


            // Only Visible checks the box; Hidden and Collapsed both clear it, and unchecking
            // later writes Hidden.
            if ((Visibility)(GetProperty(AlarmNotificationPropertyPage.propertyTextVisibility)) == Visibility.Visible)
            {
                this.chkVisible.IsChecked = true;
            }
            else
            {
                this.chkVisible.IsChecked = false;

            }

            // Runs while isPageInitialized is still true, so if this raises WarningSignTypeChanged
            // it only enables the matching inputs and reloads their text instead of writing the
            // type.
            this.cboxWarningSignTypes.SelectedItem = SelectionItem.GetSelectedItem(GetProperty(AlarmNotificationPropertyPage.propertyWarningSignType), this.cboxWarningSignTypes);

            isPageInitialized = false;
        }

        /// <summary>
        /// Shows the stored picture as the Uri's OriginalString, or an empty box when none is set,
        /// and resets oldUri to match; OpenFile also calls it to undo the path it had already put
        /// in the box.
        /// </summary>
        public void SetWarningSignPictureUri()
        {
            object value = GetProperty(AlarmNotificationPropertyPage.propertyWarningSignPicture);
            if (value != null)
            {
                Uri uri = (Uri)(value);
                this.tbxPicture.Text = uri.OriginalString;
            }
            else
            {
                this.tbxPicture.Text = "";
            }

            this.oldUri = this.tbxPicture.Text;
        }

        private void OpenFile(object sender, RoutedEventArgs args)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = PropertiesEditorBase.directoryFilter;
            openFileDialog.InitialDirectory = PropertiesEditorBase.initialDirectory;
            // ShowDialog returns a nullable bool, so comparing with true treats a cancelled or
            // closed dialog as no choice.
            if ((openFileDialog.ShowDialog() == true))
            {
                this.tbxPicture.Text = openFileDialog.FileName;
                try
                {
                    Update(AlarmNotificationPropertyPage.propertyWarningSignPicture, new Uri(openFileDialog.FileName));
                }
                catch (Exception e)
                {
                    // reset back
                    SetWarningSignPictureUri();

                    MessageBox.Show(e.Message);
                }

                // Runs whether or not Update succeeded, so the size boxes show what the component
                // holds after the attempt, including any size it took from the new picture.
                this.heightValue.Value = Convert.ToDouble(GetProperty(AlarmNotificationPropertyPage.propertyWarningSignPictureSizeHeight));
                this.widthValue.Value = Convert.ToDouble(GetProperty(AlarmNotificationPropertyPage.propertyWarningSignPictureSizeWidth));
            }
        }

        private void FileNameEntered(object sender, KeyboardFocusChangedEventArgs args)
        {
            TextBox tbxPictureFileNam = (TextBox)sender;
            // Comparing with oldUri means tabbing through the box without editing triggers no
            // write.
            if (!oldUri.Equals(tbxPictureFileNam.Text))
            {
                try
                {
                    // new Uri needs an absolute path or URI: "C:\img\sign.png" becomes a file URI,
                    // while a bare "sign.png" throws UriFormatException, lands in the catch, and
                    // the component is not updated.
                    Update(AlarmNotificationPropertyPage.propertyWarningSignPicture, new Uri(tbxPictureFileNam.Text));
                    this.oldUri = tbxPictureFileNam.Text;

                    this.heightValue.Value = Convert.ToDouble(GetProperty(AlarmNotificationPropertyPage.propertyWarningSignPictureSizeHeight));
                    this.widthValue.Value = Convert.ToDouble(GetProperty(AlarmNotificationPropertyPage.propertyWarningSignPictureSizeWidth));
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);

                    // The focus change is marked handled and the input highlighted; oldUri keeps
                    // its earlier value, so the next focus loss tries the write again.
                    args.Handled = true;
                    HighlightInput(tbxPictureFileNam);
                }
            }
        }

        private void WarningSignTextChangedHandler(object sender, KeyboardFocusChangedEventArgs args)
        {
            TextBox tbxWarningSignText = (TextBox)sender;
            // Writes only when the text differs from oldWarningSignText, and advances that field
            // only on success, so a rejected text is retried at the next focus loss.
            if (!oldWarningSignText.Equals(tbxWarningSignText.Text))
            {
                try
                {
                    Update(AlarmNotificationPropertyPage.propertyWarningSignText, tbxWarningSignText.Text);
                    this.oldWarningSignText = tbxWarningSignText.Text;
                }
                catch (Exception e)
                {
                    args.Handled = true;
                    MessageBox.Show(e.Message);
                    HighlightInput(tbxWarningSignText);
                }
            }
        }

        private void ControlTextChangedHandler(object sender, KeyboardFocusChangedEventArgs args)
        {
            TextBox tbxWarningSignText = (TextBox)sender;
            // Same pattern as WarningSignTextChangedHandler, but for the component's Text
            // property, tracked in oldControlText.
            if (!oldControlText.Equals(tbxWarningSignText.Text))
            {
                try
                {
                    Update(AlarmNotificationPropertyPage.propertyText, tbxWarningSignText.Text);
                    this.oldControlText = tbxWarningSignText.Text;
                }
                catch (Exception e)
                {
                    args.Handled = true;
                    MessageBox.Show(e.Message);
                    HighlightInput(tbxWarningSignText);
                }
            }
        }

        /// <summary>
        /// Event handler when warning sign type selection changed. Updates the warning sign type
        /// and enables either the warning sign text or the picture inputs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WarningSignTypeChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cboxWarningText = (ComboBox)sender;
            // SelectedIndex is -1 when nothing is selected, for example after Items.Clear, and
            // then nothing is changed.
            if (cboxWarningText.SelectedIndex != -1)
            {
                // The enum value is compared by its name: WarningSignType.Text gives "Text", equal
                // to propertyText, and every other value takes the picture branch.
                string warningSignType = ((SelectionItem)cboxWarningText.SelectedItem).ItemValue.ToString();

                if (warningSignType.Equals(propertyText))
                {
                    if (!this.isPageInitialized)
                    {
                        Update(propertyWarningSignType, WarningSignType.Text);
                    }

                    // Reloads the sign text from the component after switching, so the box matches
                    // what is stored.
                    this.tbxWarningSignText.Text = GetProperty(propertyWarningSignText).ToString();

                    this.tbxPicture.IsEnabled = false;
                    this.btnBrowse.IsEnabled = false;
                    this.tbxWarningSignText.IsEnabled = true;
                    this.grpPictureSize.IsEnabled = false;
                }
                else
                {
                    if (!this.isPageInitialized)
                    {
                        // Any non-Text selection writes WarningSignType.Picture, not the selected
                        // value itself.
                        Update(propertyWarningSignType, WarningSignType.Picture);
                    }

                    // Refreshes the picture box and oldUri from the component when entering
                    // picture mode.
                    this.SetWarningSignPictureUri();

                    this.tbxPicture.IsEnabled = true;
                    this.btnBrowse.IsEnabled = true;
                    this.tbxWarningSignText.IsEnabled = false;
                    this.grpPictureSize.IsEnabled = true;
                }
            }
        }

        private void IsVisibleClicked(object sender, RoutedEventArgs e)
        {
            // IsChecked.Value needs the check box to be checked or unchecked, not indeterminate;
            // unchecked writes Hidden.
            if (chkVisible.IsChecked.Value)
            {
                Update(AlarmNotificationPropertyPage.propertyTextVisibility, Visibility.Visible);
            }
            else
            {
                Update(AlarmNotificationPropertyPage.propertyTextVisibility, Visibility.Hidden);
            }
        }

        private void RotationAngleTextChanged(object sender, EventArgs e)
        {
            // The IsLoaded guard keeps value changes made before the page is loaded from being
            // written to the component.
            if (this.IsLoaded)
            {
                this.UpdateNumericUpDownValue(this.angleValue, AlarmNotificationPropertyPage.propertyWarningSignRotationAngle);
            }
        }

        private void RotationAngleButtonClicked(object sender, EventArgs e)
        {
            // Button clicks skip the IsLoaded check and write the editor's current Value directly.
            this.Update(AlarmNotificationPropertyPage.propertyWarningSignRotationAngle, this.angleValue.Value);
        }

        private void WidthTextChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded)
            {
                // Same guard and write path as the angle editor, applied to the picture width.
                this.UpdateNumericUpDownValue(this.widthValue, AlarmNotificationPropertyPage.propertyWarningSignPictureSizeWidth);
            }
        }

        private void WidthButtonClicked(object sender, EventArgs e)
        {
            this.Update(AlarmNotificationPropertyPage.propertyWarningSignPictureSizeWidth, this.widthValue.Value);
        }

        private void HeightTextChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded)
            {
                // Same guard and write path, applied to the picture height.
                this.UpdateNumericUpDownValue(this.heightValue, AlarmNotificationPropertyPage.propertyWarningSignPictureSizeHeight);
            }
        }

        private void HeightButtonClicked(object sender, EventArgs e)
        {
            this.Update(AlarmNotificationPropertyPage.propertyWarningSignPictureSizeHeight, this.heightValue.Value);
        }

        private void VerticalLocationTextChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded)
            {
                // Same guard and write path, applied to the vertical sign location.
                this.UpdateNumericUpDownValue(this.verticalLocationValue, AlarmNotificationPropertyPage.propertyWarningSignLocationY);
            }
        }

        private void VerticalLocationButtonClicked(object sender, EventArgs e)
        {
            this.Update(AlarmNotificationPropertyPage.propertyWarningSignLocationY, this.verticalLocationValue.Value);
        }

        private void HorizontalLocationTextChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded)
            {
                // Same guard and write path, applied to the horizontal sign location.
                this.UpdateNumericUpDownValue(this.horizontalLocationValue, AlarmNotificationPropertyPage.propertyWarningSignLocationX);
            }
        }

        private void HorizontalLocationButtonClicked(object sender, EventArgs e)
        {
            this.Update(AlarmNotificationPropertyPage.propertyWarningSignLocationX, this.horizontalLocationValue.Value);
        }
    }
}
