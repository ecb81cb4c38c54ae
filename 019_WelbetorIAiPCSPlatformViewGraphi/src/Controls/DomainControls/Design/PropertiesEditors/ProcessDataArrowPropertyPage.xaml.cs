/*
 * Edits the properties of a process data arrow: the growth direction and arrow type combo boxes
 * are filled from enums, the current values are loaded into the controls, and user edits are
 * written back through Update. A small preview, made of pdArrowGrid, pdArrowLine and
 * pdArrowElement, is rebuilt from the selected direction and the mirror checkbox by three
 * converters. The flag isPageInitialized is true only while InitializeProperty loads values, so
 * the arrow type and growth direction handlers redraw the preview without writing anything back.
 * The two location editors write a value when their button is clicked, or on a text change once
 * the page has loaded.
 */
using System;
using System.IO;
using System.Windows.Markup;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using SWM = System.Windows.Media;
using SWC = System.Windows.Controls;
using SW = System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Interaction logic for ProcessDataArrowPropertyPage.xaml
    /// </summary>
    public partial class ProcessDataArrowPropertyPage : PropertiesEditorBase
    {
        /// <summary>
        /// Points each label's Target at the control it describes and limits both location editors
        /// to the Constants range before wiring their events.
        /// </summary>
        public ProcessDataArrowPropertyPage()
        {
            InitializeComponent();
            txtBarType.Target = cboxArrowTypes;
            txtGrowthDirection.Target = cboxGrowthDirection;
            txtHorizontalLocation.Target = horizontalLocationValue.TargetElement;
            txtVerticalLocation.Target = verticalLocationValue.TargetElement;
            horizontalLocationValue.MaxValue = Constants.MaxLocation;
            horizontalLocationValue.MinValue = Constants.MinLocation;
            horizontalLocationValue.ButtonClicked += new EventHandler(HorizontalLocationButtonClicked);
            horizontalLocationValue.TextChanged += new EventHandler(HorizontalLocationTextChanged);
            verticalLocationValue.MaxValue = Constants.MaxLocation;
            verticalLocationValue.MinValue = Constants.MinLocation;
            verticalLocationValue.ButtonClicked += new EventHandler(VerticalLocationButtonClicked);
            verticalLocationValue.TextChanged += new EventHandler(VerticalLocationTextChanged);
        }

        /// <summary>
        /// The order matters: the combo boxes must be filled before an item can be selected, and
        /// isPageInitialized must be true while selections are set, so the selection handlers don't
        /// write the loaded values back as edits.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();
            categoryName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ResourceManager.GetString(nameDataArrow, Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Culture);
            isPageInitialized = true;
            PopulateComboboxValues();
            horizontalLocationValue.Value = Convert.ToDouble(GetProperty(processDataArrowX1));
            verticalLocationValue.Value = Convert.ToDouble(GetProperty(processDataArrowY1));

            ArrowElementType arrowType = (ArrowElementType)GetProperty(propertyArrowType);
            cboxArrowTypes.SelectedItem = SelectionItem.GetSelectedItem(arrowType, cboxArrowTypes);
            // Applies the stored custom image and the browse button state for the loaded arrow
            // type.
            SetCustomArrowImage(arrowType);

            cboxGrowthDirection.SelectedItem = SelectionItem.GetSelectedItem((Direction)GetProperty(propertyGrowthDirection), cboxGrowthDirection);
            chkMirroredArrow.IsChecked = (bool)GetProperty(propertyMirroredArrow);
            // Runs after the mirror checkbox is loaded, because the preview also depends on that
            // flag.
            UpdateSampleProcessDataArrow();
            isPageInitialized = false;
        }
        
        /// <summary>
        /// Clears the items first so repeated calls don't add duplicates. It then adds one
        /// SelectionItem per enum value, each carrying the value and its localized display name,
        /// and DisplayMemberPath makes the combo box show that name.
        /// </summary>
        public void PopulateComboboxValues()
        {
            cboxArrowTypes.Items.Clear();
            cboxArrowTypes.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            foreach (object enumMember in Enum.GetValues(typeof(ArrowElementType)))
            {
                cboxArrowTypes.Items.Add(new SelectionItem(enumMember, PropertiesEditorBase.GetLocalizedEnumDisplayName(typeof(ArrowElementType), enumMember)));
            }
            cboxGrowthDirection.Items.Clear();
            cboxGrowthDirection.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            foreach (object growthDirection in Enum.GetValues(typeof(Direction)))
            {
                cboxGrowthDirection.Items.Add(new SelectionItem(growthDirection, PropertiesEditorBase.GetLocalizedEnumDisplayName(typeof(Direction), growthDirection)));
            }
        }
        /// <summary>
        /// Only UserDefine enables the browse button. A stored image is copied to the preview only
        /// when it isn't null, so otherwise the preview keeps whatever image it already had. Other
        /// types disable the button but leave the preview image in place.
        /// </summary>
        public void SetCustomArrowImage(object arrowType)
        {
            SWM.ImageBrush customImage = (SWM.ImageBrush)GetProperty(propertyCustomArrowImage);
            if (arrowType.Equals(ArrowElementType.UserDefine))
            {
                if (customImage != null)
                {
                    pdArrowElement.CustomArrowImage = customImage;
                }
                btnBrowse.IsEnabled = true;
            }
            else
            {
                btnBrowse.IsEnabled = false;
            }
        }

        /// <summary>
        /// Requires a selected growth direction and a non-null IsChecked on the mirror checkbox;
        /// the casts and .Value throw otherwise.
        /// </summary>
        public void UpdateSampleProcessDataArrow()
        {
            Direction arrowDirection = (Direction)((SelectionItem)cboxGrowthDirection.SelectedItem).ItemValue;
            // The sizes passed to the converter are fixed sample values, not the sizes of the
            // edited arrow, so the preview stays the same size whatever the real arrow's
            // dimensions are.
            PDASizeInfo PDAArrowSizeInfo = (PDASizeInfo)(new PDASizeInfoConverter()).Convert(new object[] { arrowDirection, 20d, 20d, 1d, 80d }, typeof(PDASizeInfo), null, null);
            PDAElementPositionInfo PDAArrowElementPositionInfo = (PDAElementPositionInfo)(new PDAElementPositionInfoConverter()).Convert(new object[] { arrowDirection, chkMirroredArrow.IsChecked.Value }, typeof(PDAElementPositionInfo), null, null);
            ArrowElementPositionInfo PDAMarginInfo = (ArrowElementPositionInfo)(new PDAMarginConverter()).Convert(new object[] { 0d, 80d, arrowDirection, true }, typeof(ArrowElementPositionInfo), null, null);
            //Sample PDA Setting
            pdArrowGrid.Height = PDAArrowSizeInfo.ControlHeight;
            pdArrowGrid.Width = PDAArrowSizeInfo.ControlWidth;
            // Each size is turned into a string and parsed by GridLengthConverter, so a plain
            // number such as 20 becomes a 20-pixel length.
            SW.GridLengthConverter converter = new SW.GridLengthConverter();
            // Rows 0 and 2 share the arrow element height, with the base line row between them.
            // The indexes 0 to 2 need the grid to define at least three rows and three columns.
            pdArrowGrid.RowDefinitions[0].Height = (SW.GridLength)converter.ConvertFromString(PDAArrowSizeInfo.ArrowElementRowHeight.ToString());
            pdArrowGrid.RowDefinitions[1].Height = (SW.GridLength)converter.ConvertFromString(PDAArrowSizeInfo.BaseLineRowHeight.ToString());
            pdArrowGrid.RowDefinitions[2].Height = (SW.GridLength)converter.ConvertFromString(PDAArrowSizeInfo.ArrowElementRowHeight.ToString());
            // The columns use the same layout: both outer columns take the arrow element width and
            // the middle column takes the base line width.
            pdArrowGrid.ColumnDefinitions[0].Width = (SW.GridLength)converter.ConvertFromString(PDAArrowSizeInfo.ArrowElementColumnWidth.ToString());
            pdArrowGrid.ColumnDefinitions[1].Width = (SW.GridLength)converter.ConvertFromString(PDAArrowSizeInfo.BaseLineColumnWidth.ToString());
            pdArrowGrid.ColumnDefinitions[2].Width = (SW.GridLength)converter.ConvertFromString(PDAArrowSizeInfo.ArrowElementColumnWidth.ToString());

            // The line's cell, spans, alignment and endpoints all come from the converter results,
            // so its placement changes with the direction and the mirror flag.
            SWC.Grid.SetRow(pdArrowLine, PDAArrowElementPositionInfo.LineGridRow);
            SWC.Grid.SetColumn(pdArrowLine, PDAArrowElementPositionInfo.LineGridColumn);
            SWC.Grid.SetRowSpan(pdArrowLine, PDAArrowElementPositionInfo.LineGridRowSpan);
            SWC.Grid.SetColumnSpan(pdArrowLine, PDAArrowElementPositionInfo.LineGridColumnSpan);
            pdArrowLine.HorizontalAlignment = PDAArrowElementPositionInfo.LineHorizontalAlignment;
            pdArrowLine.VerticalAlignment = PDAArrowElementPositionInfo.LineVerticalAlignment;
            pdArrowLine.X1 = PDAArrowSizeInfo.LineX1;
            pdArrowLine.Y1 = PDAArrowSizeInfo.LineY1;
            pdArrowLine.X2 = PDAArrowSizeInfo.LineX2;
            pdArrowLine.Y2 = PDAArrowSizeInfo.LineY2;

            // The arrow head is placed from the same position info, and its margin and visibility
            // come from the margin converter.
            SWC.Grid.SetRow(pdArrowElement, PDAArrowElementPositionInfo.ArrowGridRow);
            SWC.Grid.SetColumn(pdArrowElement, PDAArrowElementPositionInfo.ArrowGridColumn);
            SWC.Grid.SetRowSpan(pdArrowElement, PDAArrowElementPositionInfo.ArrowGridRowSpan);
            SWC.Grid.SetColumnSpan(pdArrowElement, PDAArrowElementPositionInfo.ArrowGridColumnSpan);
            pdArrowElement.HorizontalAlignment = PDAArrowElementPositionInfo.ArrowHorizontalAlignment;
            pdArrowElement.VerticalAlignment = PDAArrowElementPositionInfo.ArrowVerticalAlignment;
            pdArrowElement.ArrowDirection = PDAArrowElementPositionInfo.ArrowDirection;
            pdArrowElement.Margin = PDAMarginInfo.Margin;
            pdArrowElement.Visibility = PDAMarginInfo.Visibility;

            // Up and Down put the preview at Left 50, Top 35, and any other direction puts it at
            // Left 80, Top 5.
            if (arrowDirection.Equals(Direction.Down) || arrowDirection.Equals(Direction.Up))
            {
                SWC.Canvas.SetTop(pdArrowGrid, 35);
                SWC.Canvas.SetLeft(pdArrowGrid, 50);
            }
            else
            {
                SWC.Canvas.SetTop(pdArrowGrid, 5);
                SWC.Canvas.SetLeft(pdArrowGrid, 80);
            }
        }
        
        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, for example after Items.Clear, and that
        /// case is skipped. The preview type always changes, but the property is written only
        /// outside initialization. Exceptions are shown in a message box and not rethrown.
        /// </summary>
        void ArrowTypeChanged(object sender, SWC.SelectionChangedEventArgs e)
        {
            SWC.ComboBox arrowTypeComboBox = (SWC.ComboBox)sender;
            if (arrowTypeComboBox.SelectedIndex != -1)
            {
                try
                {
                    ArrowElementType arrowType = (ArrowElementType)((SelectionItem)arrowTypeComboBox.SelectedItem).ItemValue;
                    pdArrowElement.Type = arrowType;
                    SetCustomArrowImage(arrowType);
                    if (!isPageInitialized)
                    {
                        Update(propertyArrowType, arrowType);
                    }
                }
                catch (Exception err)
                {
                    SW.MessageBox.Show(err.Message);
                }
            }
        }
        /// <summary>
        /// Redraws the preview first and writes the direction only outside initialization. If the
        /// redraw throws, nothing is written.
        /// </summary>
        void GrowthDirectionChanged(object sender, SWC.SelectionChangedEventArgs e)
        {
            SWC.ComboBox growthDirectionChangedBox = (SWC.ComboBox)sender;
            if (growthDirectionChangedBox.SelectedIndex != -1)
            {
                try
                {
                    UpdateSampleProcessDataArrow();
                    if (!isPageInitialized)
                    {
                        Update(propertyGrowthDirection, ((SelectionItem)growthDirectionChangedBox.SelectedItem).ItemValue);
                    }
                }
                catch (Exception err)
                {
                    SW.MessageBox.Show(err.Message);
                }
            }
        }

        /// <summary>
        /// By default the dialog uses the base class filter and initial directory.
        /// </summary>
        void OpenFile(object sender, SW.RoutedEventArgs args)
        {
            SWM.ImageBrush customImage = (SWM.ImageBrush)GetProperty(propertyCustomArrowImage);
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Filter = PropertiesEditorBase.directoryFilter;
            fileDialog.InitialDirectory = PropertiesEditorBase.initialDirectory;
            // If an image is already set from a file, the dialog opens at that image's file with
            // the all-files filter, so the current file stays visible.
            Uri customImageUri;
            if (customImage != null && customImage.ImageSource != null
                && Uri.TryCreate(customImage.ImageSource.ToString(), UriKind.Absolute, out customImageUri))
            {
                FileInfo customImageFile = new FileInfo(customImageUri.LocalPath);

                fileDialog.InitialDirectory = customImageUri.LocalPath;
                fileDialog.FileName = customImageFile.Name;
                fileDialog.Filter = allFilesFilter;
            }

            // ShowDialog returns a nullable bool, and the branch runs only when the user confirms
            // a file.
            if (fileDialog.ShowDialog().Value)
            {
                try
                {
                    SWM.Imaging.BitmapImage bi = new SWM.Imaging.BitmapImage();
                    Uri imageSourcePath = new Uri(fileDialog.FileName);
                    string errorMessage = string.Empty;
                    // The file type is checked before the size. Each failed check shows its own
                    // localized message, and nothing is written.
                    if (ValidateHelper.IsValidImageGraphicsFileType(imageSourcePath))
                    {
                        // The limit is CustomArrowImageSizeLimit, which is 1024 × 10 = 10240
                        // bytes.
                        if (ValidateHelper.IsValidImageGraphicsFileSize(imageSourcePath, CustomArrowImageSizeLimit))
                        {
                            bi.BeginInit();
                            bi.UriSource = imageSourcePath;
                            bi.EndInit();
                            // The preview and the stored property get two separate ImageBrush
                            // objects that share one BitmapImage.
                            pdArrowElement.CustomArrowImage = new SWM.ImageBrush(bi);
                            Update(propertyCustomArrowImage, new SWM.ImageBrush(bi));
                        }
                        else
                        {
                            // The message gives the limit in kilobytes from the same ImageSizeKB
                            // constant, so it always matches the check.
                            errorMessage = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ArgumentOutOfRangeException_ExceedHighLimitFormat(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.PropertyPageLabel_CustomArrowImageFileSize,
                                                ImageSizeKB.ToString() + "KB");
                            SW.MessageBox.Show(errorMessage);
                        }
                    }
                    else {
                        errorMessage = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.InvalidImageFileExceptionFormat(fileDialog.FileName);
                        SW.MessageBox.Show(errorMessage);
                    }
                }
                catch (Exception filex)
                {
                    SW.MessageBox.Show(filex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the checkbox state before redrawing, so an exception from Update skips the redraw
        /// and shows the message instead.
        /// </summary>
        void IsMirroredArrowClicked(object sender, SW.RoutedEventArgs e)
        {
            try {
                if (chkMirroredArrow.IsChecked.Value) {
                    Update(propertyMirroredArrow, true);
                }
                else {
                    Update(propertyMirroredArrow, false);
                }
                UpdateSampleProcessDataArrow();
            } catch (Exception err)
            {
                SW.MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// Text changes are ignored until the page has loaded, so values set during initialization
        /// don't call UpdateNumericUpDownValue.
        /// </summary>
        void VerticalLocationTextChanged(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                UpdateNumericUpDownValue(verticalLocationValue, processDataArrowY1);
            }
        }
        /// <summary>
        /// A button click writes the current value at once, without the IsLoaded check.
        /// </summary>
        void VerticalLocationButtonClicked(object sender, EventArgs e)
        {
            Update(processDataArrowY1, verticalLocationValue.Value);
        }
        void HorizontalLocationTextChanged(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                UpdateNumericUpDownValue(horizontalLocationValue, processDataArrowX1);
            }
        }
        void HorizontalLocationButtonClicked(object sender, EventArgs e)
        {
            Update(processDataArrowX1, horizontalLocationValue.Value);
        }
        /// <summary>
        /// These strings are property names passed to GetProperty and Update. They must match the
        /// edited component's property names exactly, for example "MirroredArrowPosition" for the
        /// mirror flag.
        /// </summary>
        private static string processDataArrowX1 = "X1";
        private static string processDataArrowY1 = "Y1";
        private static string propertyArrowType = "ArrowType";
        private static string propertyGrowthDirection = "GrowthDirection";
        private static string propertyCustomArrowImage = "CustomArrowImage";
        private static string propertyMirroredArrow = "MirroredArrowPosition";

        /// <summary>
        /// Resource key used to look up the localized category name.
        /// </summary>
        private static string nameDataArrow = "DataArrow";
        /// <summary>
        /// Used in place of the base filter when reopening at an existing image file.
        /// </summary>
        private static string allFilesFilter = "All Files (*.*)|*.*";
        /// <summary>
        /// Changing ImageSizeKB changes both the byte limit and the size shown in the error
        /// message.
        /// </summary>
        private const int ImageSizeKB = 10;
        private const long CustomArrowImageSizeLimit = 1024L * ImageSizeKB;
    }
}
