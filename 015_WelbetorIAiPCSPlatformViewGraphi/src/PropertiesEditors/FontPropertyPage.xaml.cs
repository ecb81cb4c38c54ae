/*
 * A WPF font property page that edits the font family, style and weight, size, underline and
 * strikeout of a designer component, or of a soft-key push button when one is found. On load, each
 * property whose type is named FontFamily becomes an entry in cboxFontItems. Selecting an entry
 * reads that property and its siblings, whose names come from replacing "FontFamily" in the
 * entry's name with "FontSize", "FontStyle", "FontWeight" or "TextDecorations". Those values fill
 * the list boxes, the text boxes and a sample text. Edits in the lists, the size box and the
 * effect check boxes are written back through Update, using the same name substitution. The
 * isPageInitialized flag is raised while controls are filled in code, so that the selection
 * handlers that check it do not write those values back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Markup;
using System.Reflection;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using System.Globalization;
using System.Threading;
using System.Drawing.Text;
using Brushes = System.Windows.Media.Brushes; 
using FontStyle = System.Windows.FontStyle;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{   
    /// <summary>
    /// Interaction logic for FontPropertyPage.xaml
    /// </summary>
    public partial class FontPropertyPage : PropertiesEditorBase
    {
        #region Properties
        /// <summary>
        /// Static, so every new page overwrites it with the localized sample caption from the
        /// resources; Loaded copies it into sampleText.
        /// </summary>
        private static string sampleTextProperty;
        /// <summary>
        /// The names of the font properties; the sibling-name scheme only works when the selected
        /// entry's name contains propertyFontFamily.
        /// </summary>
        private static string propertyFontFamily = "FontFamily";
        private static string propertyFontStyle = "FontStyle";
        private static string propertyFontSize = "FontSize";
        private static string propertyFontWeight = "FontWeight";
        /// <summary>
        /// Compared with the ToString() of both the FontStyle and the FontWeight values, since
        /// "Normal" is the string form of FontStyles.Normal and of FontWeights.Normal.
        /// </summary>
        private static string fontNormal = "Normal";
        private static string fontItalic = "Italic";
        private static string fontBold = "Bold";
        private static string fontRegular = "Regular";
        private static string fontBoldItalic = "BoldItalic";
        private static string propertyTextDecorations = "TextDecorations";
        /// <summary>
        /// The last size applied to the sample; FontSizeTextChanged skips writing a size equal to
        /// it.
        /// </summary>
        private double oldFontSize;
        /// <summary>
        /// The decorations shown on sampleText; it holds the page's own underline and strikethrough
        /// instances so the click handlers can add and remove them.
        /// </summary>
        private TextDecorationCollection decorationCollection = new TextDecorationCollection();
        /// <summary>
        /// Its pen and location are set in InitializeProperty; the same instance is reused for
        /// every sample update.
        /// </summary>
        private TextDecoration decorationUnderline = new TextDecoration();
        private TextDecoration decorationStrikethrough = new TextDecoration();
        /// <summary>
        /// ItemValue of the combo entry last loaded by SetFontProperties; every write-back derives
        /// its property name from this string.
        /// </summary>
        private string selectedFontItem = string.Empty; 
        /// <summary>
        /// Used to pick the localized family name when a value's Source is not one of the listed
        /// fonts.
        /// </summary>
        private XmlLanguage currentUILanguage;
        private FontFamilyConverter fontConverter = new FontFamilyConverter();
        #endregion

        #region Methods
        /// <summary>
        /// The list boxes are filled before anything else so that SetFontProperties can later match
        /// stored values against their items; the caption labels are pointed at their input
        /// controls.
        /// </summary>
        public FontPropertyPage()
        {
            InitializeComponent();
            PopulateListBoxes();
            //caption labels
            txtItem.Target = cboxFontItems;
            txtFont.Target = tbFontFamily;
            txtStyle.Target = tbFontStyle;
            txtSize.Target = tbFontSize;
            this.Loaded += new RoutedEventHandler(FontPropertyPage_Loaded);
            this.Unloaded += new RoutedEventHandler(FontPropertyPage_Unloaded);      
            // Read on each construction and kept in the static field for Loaded.
            sampleTextProperty = Properties.Resources.PropertyPageLabel_SampleText;

            // Highlight TextBox so User does not have to select entire text 
            tbFontSize.GotFocus += TextBoxGotFocus;
            tbFontStyle.GotFocus += TextBoxGotFocus;
            tbFontFamily.GotFocus += TextBoxGotFocus;

            // Sets focus so Listbox reflects what is in TextBox
            tbFontSize.KeyUp += new KeyEventHandler(tbFontSize_KeyUp);
            tbFontStyle.KeyUp += new KeyEventHandler(tbFontStyle_KeyUp);
            tbFontFamily.KeyUp += new KeyEventHandler(tbFontFamily_KeyUp);

        }

        /// <summary>
        /// Cancels a copy only when it comes from a drag, so the text cannot be dragged out while
        /// keyboard copying still works; attached in Loaded and detached in Unloaded.
        /// </summary>
        private void tbFont_NoDragCopy(object sender, DataObjectCopyingEventArgs e)
        {
            if (e.IsDragDrop)
                e.CancelCommand();
        }


        /// <summary>
        /// Every paste is canceled, so these boxes only receive typed input.
        /// </summary>
        private void tbFont_NoPaste(object sender, DataObjectPastingEventArgs e)
        {
            e.CancelCommand();
        }

        void tbFontFamily_KeyUp(object sender, KeyEventArgs e)
        {
            SetListboxItem(lboxFontFamily, e);
        }
        /// <summary>
        /// Down raises the index by one and Up lowers it only above zero, so Up stops at the first
        /// item. With nothing selected (index -1), Down selects item 0; from index 3, Down gives 4
        /// and Up gives 2. The list then scrolls to whatever is selected.
        /// </summary>
        void SetListboxItem(ListBox listbox, KeyEventArgs e)
        {
            int index = listbox.SelectedIndex;
            if (e.Key == Key.Down)
            {
                listbox.SelectedIndex = index + 1;
            }
            else if (e.Key == Key.Up && index > 0)
            {
                listbox.SelectedIndex = index - 1;
            }
            listbox.ScrollIntoView(listbox.SelectedItem);
        }
        void tbFontStyle_KeyUp(object sender, KeyEventArgs e)
        {
            SetListboxItem(lboxFontStyle, e);
        }
        void tbFontSize_KeyUp(object sender, KeyEventArgs e)
        {
            SetListboxItem(lboxFontSize, e);
        }
        /// <summary>
        /// The sender is cast to TextBox, so this handler is attached only to the three text boxes.
        /// </summary>
        void TextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.SelectAll();
        }

        /// <summary>
        /// Rebuilds the combo of font entries on every load, picks the target object and attaches
        /// the copy and paste guards.
        /// </summary>
        void FontPropertyPage_Loaded(object o, RoutedEventArgs e)
        {
            if (designer != null && IsSoftKey() == true)
            {
                designer.ComponentChanged -= new ComponentChangedEventHandler(designer_ComponentChanged); //Need to remove this because having this Eventhandler here caused the Component not to fire Component. Changed which made the components
                //Look corrupt.
            }
            // Stays raised while the combo is rebuilt and selected, and is lowered only after the
            // sample text is set.
            isPageInitialized = true;            
            cboxFontItems.Items.Clear();
            cboxFontItems.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            // PropertyName starts as FontFamily; the property-editor branch below compares against
            // it to choose between the first entry and a lookup.
            PropertyName = propertyFontFamily;
            SelectedObjects = null;
            PropertyDescriptorCollection dc;             
            // When a soft-key push button exists, its own properties are read through
            // TypeDescriptor and the page acts as a property editor for it; otherwise the
            // component's propertiesCollection is used.
            object softkeyBtn = GetSoftKeyPushButton();
            if (softkeyBtn != null)
            {
                IsPropertyEditor = true;
                SelectedObjects = new object[] { softkeyBtn };
                dc = TypeDescriptor.GetProperties(softkeyBtn);
            }
            else
            {
                IsPropertyEditor = false;
                dc = propertiesCollection;
            }
            IQueryableComponent queryableComponent = null;
            if (this.Component is IQueryableComponent)
            {
                queryableComponent = (IQueryableComponent)this.Component;
            }
            // Both branches of the CanChangeProperty test call FontItemsDisplay, so every
            // FontFamily-typed property is listed whether it can change or not; the per-field
            // enabling happens later in DisableFontPageFields.
            foreach (PropertyDescriptor pd in dc)
            {

                if (pd.PropertyType.Name.Equals(propertyFontFamily))
                {
                    if (queryableComponent != null && queryableComponent.CanChangeProperty(pd.Name))
                    {
                        FontItemsDisplay(pd);
                    }
                    else
                    {
                        FontItemsDisplay(pd);
                    }
                }
            }
            // With only one font entry there is nothing to choose, so the selector row is hidden.
            if (cboxFontItems.Items.Count == 1)
            {
                gridFontItem.Visibility = System.Windows.Visibility.Collapsed;
            }            
            // In property-editor mode the selector row is always collapsed, whatever the entry
            // count.
            if (IsPropertyEditor)
            {           
                if (PropertyName.Equals(propertyFontFamily))
                {                   
                    cboxFontItems.SelectedIndex = 0;                    
                }
                else
                {
                    cboxFontItems.SelectedItem = SelectionItem.GetSelectedItem(PropertyName, cboxFontItems);
                }                
                gridFontItem.Visibility = System.Windows.Visibility.Collapsed;            
            }
            else
            {
                //by default, the first item will be selected.
                cboxFontItems.SelectedIndex = 0;
            }
            sampleText.Text = sampleTextProperty;
            isPageInitialized = false;
            // These guards are attached on each load and removed in Unloaded, so repeated load and
            // unload cycles do not pile up handlers.
            DataObject.AddCopyingHandler(tbFontSize, tbFont_NoDragCopy);
            DataObject.AddPastingHandler(tbFontSize, tbFont_NoPaste);
            DataObject.AddCopyingHandler(tbFontFamily, tbFont_NoDragCopy);
            DataObject.AddPastingHandler(tbFontFamily, tbFont_NoPaste);
            DataObject.AddCopyingHandler(tbFontStyle, tbFont_NoDragCopy);
            DataObject.AddPastingHandler(tbFontStyle, tbFont_NoPaste);
        }

        void FontPropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            DataObject.RemoveCopyingHandler(tbFontSize, tbFont_NoDragCopy);
            DataObject.RemovePastingHandler(tbFontSize, tbFont_NoPaste);
            DataObject.RemoveCopyingHandler(tbFontFamily, tbFont_NoDragCopy);
            DataObject.RemovePastingHandler(tbFontFamily, tbFont_NoPaste);
            DataObject.RemoveCopyingHandler(tbFontStyle, tbFont_NoDragCopy);
            DataObject.RemovePastingHandler(tbFontStyle, tbFont_NoPaste);
        }

        /// <summary>
        /// Entries whose display name begins with "FontFamily" are inserted at index 0 and the rest
        /// are appended. For example, if "TitleFontFamily" is enumerated before "FontFamily", the
        /// list still ends as FontFamily, TitleFontFamily. Index 0 matters because the effect click
        /// handlers treat it as the entry that applies to all. If several names begin with
        /// "FontFamily", the last one inserted ends up first.
        /// </summary>
        private void FontItemsDisplay(PropertyDescriptor fontProperty)
        {
            string displayName = fontProperty.DisplayName;
            string displayText = PropertiesEditorBase.GetLocalizedPropertyDisplayName(Component, fontProperty.Name);            
            if (displayName.IndexOf(propertyFontFamily) == 0)
            {
                cboxFontItems.Items.Insert(0, new SelectionItem(fontProperty.Name, displayText));
            }
            else
            {
                cboxFontItems.Items.Add(new SelectionItem(fontProperty.Name, displayText));
            }
        }
       
        /// <summary>
        /// Sets the tab caption and gives both sample decorations a black pen of width 1, scaled by
        /// the font's recommended thickness. The values load only when an entry is already
        /// selected.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();

            categoryName = Properties.Resources.PropertyPageLabel_TabFont;
            decorationUnderline.Location = TextDecorationLocation.Underline;
            decorationUnderline.Pen = new Pen(Brushes.Black, 1);
            decorationUnderline.PenThicknessUnit = TextDecorationUnit.FontRecommended;
            decorationStrikethrough.Location = TextDecorationLocation.Strikethrough;
            decorationStrikethrough.Pen = new Pen(Brushes.Black, 1);
            decorationStrikethrough.PenThicknessUnit = TextDecorationUnit.FontRecommended;
            if (cboxFontItems.SelectedIndex != -1)
            {
                SetFontProperties(cboxFontItems);
                DisableFontPageFields();
            }      
        }

        /// <summary>
        /// Fonts come from the System.Drawing installed-font list and go through the WPF converter,
        /// and each family's Source string is stored as the list item.
        /// </summary>
        public void PopulateListBoxes()
        {
            // Captured here because SetFontProperties indexes FamilyNames with it.
            currentUILanguage = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.IetfLanguageTag);
            lboxFontFamily.Items.Clear();
            InstalledFontCollection listOfFonts = new InstalledFontCollection();
            FontFamily fontFamily;
            foreach (System.Drawing.FontFamily ff in listOfFonts.Families)
            {
                fontFamily = (FontFamily)fontConverter.ConvertFromString(ff.Name);
                lboxFontFamily.Items.Add(fontFamily.Source);
            }
                        
            lboxFontSize.Items.Clear();
            // these point sizes were based upon what MS Visio Suplied
            for (double i = 8; i <= 12; i += 1)
            {
                lboxFontSize.Items.Add(i);
            }
            for (double i = 14; i <= 28; i += 2)
            {
                lboxFontSize.Items.Add(i);
            }
            lboxFontSize.Items.Add(36d);
            lboxFontSize.Items.Add(48d);
            lboxFontSize.Items.Add(72d);

            lboxFontStyle.Items.Clear();
            // The style entries keep the invariant names as ItemValue and show the localized enum
            // names, so FontStyleChanged can switch on fixed strings in any UI language.
            lboxFontStyle.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            lboxFontStyle.Items.Add(new SelectionItem(fontRegular, PropertiesEditorBase.GetLocalizedEnumDisplayName(typeof(FontStyle), fontRegular)));
            lboxFontStyle.Items.Add(new SelectionItem(fontItalic, PropertiesEditorBase.GetLocalizedEnumDisplayName(typeof(FontStyle), fontItalic)));
            lboxFontStyle.Items.Add(new SelectionItem(fontBold, PropertiesEditorBase.GetLocalizedEnumDisplayName(typeof(FontStyle), fontBold)));
            lboxFontStyle.Items.Add(new SelectionItem(fontBoldItalic, PropertiesEditorBase.GetLocalizedEnumDisplayName(typeof(FontStyle), fontBoldItalic)));
        }

        /// <summary>
        /// Ignores a cleared selection (-1); otherwise it loads the chosen entry and then refreshes
        /// which fields are enabled.
        /// </summary>
        public void FontItemChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            if (cb.SelectedIndex != -1)
            {
                SetFontProperties(cb);
                DisableFontPageFields();
            }
        }
        /// <summary>
        /// Acts only for an IQueryableComponent; for other objects the fields keep their current
        /// enabled state.
        /// </summary>
        void DisableFontPageFields()
        {
            if (this.Component is IQueryableComponent)
            {
                IQueryableComponent querableComponent = (IQueryableComponent)this.Component;

                // Each sibling's permission comes from the entry name, e.g. "FontFamily" becomes
                // "FontSize", "FontStyle" and "TextDecorations".
                string item = ((SelectionItem)cboxFontItems.SelectedItem).ItemValue.ToString();
                bool fontFamilyChangeMode = querableComponent.CanChangeProperty(item);
                bool fontStyleChangeMode = querableComponent.CanChangeProperty(item.Replace(propertyFontFamily, propertyFontStyle));
                bool fontSizeChangeMode = querableComponent.CanChangeProperty(item.Replace(propertyFontFamily, propertyFontSize));
                bool fontDecorChangeMode = querableComponent.CanChangeProperty(item.Replace(propertyFontFamily, propertyTextDecorations));

                DisableFontFamilyFields(fontFamilyChangeMode);
                DisableFontSizeFields(fontSizeChangeMode);
                DisableFontStyleFields(fontStyleChangeMode);
                DisableTextDecorationFields(fontDecorChangeMode);

                // The sample group is disabled only when none of the four groups can be changed.
                if (fontFamilyChangeMode == false &&
                    fontSizeChangeMode == false &&
                    fontStyleChangeMode == false &&
                    fontDecorChangeMode == false)
                {
                    grpSample.IsEnabled = false;
                }
                else
                {
                    grpSample.IsEnabled = true;
                }
            }
        }
        /// <summary>
        /// Despite the name, true enables the caption, text box and list, and false disables them;
        /// the same holds for the three methods below.
        /// </summary>
        void DisableFontFamilyFields(bool enable)
        {
            txtFont.IsEnabled = enable;
            tbFontFamily.IsEnabled = enable;
            lboxFontFamily.IsEnabled = enable;
        }
        void DisableFontStyleFields(bool enable)
        {
            txtStyle.IsEnabled = enable;
            tbFontStyle.IsEnabled = enable;
            lboxFontStyle.IsEnabled = enable;
        }
        void DisableFontSizeFields(bool enable)
        {
            txtSize.IsEnabled = enable;
            tbFontSize.IsEnabled = enable;
            lboxFontSize.IsEnabled = enable;
        }
        void DisableTextDecorationFields(bool enable)
        {
            this.grpEffects.IsEnabled = enable;
        }
        /// <summary>
        /// Reads the current values, fills the controls and the sample, and keeps isPageInitialized
        /// raised while it sets selections, so handlers that check the flag do not write those
        /// values back.
        /// </summary>
        public void SetFontProperties(ComboBox combobox)
        {
            object fontFamilyValue = null;
            object fontSizeValue = null;
            object fontStyleValue = null;

            object fontWeightValue = null;
            object softKeyPushButton = GetSoftKeyPushButton();
            TextDecorationCollection textDecorationsValue = null;
            selectedFontItem = ((SelectionItem)combobox.SelectedItem).ItemValue.ToString();
            // For a soft key, the fixed names FontFamily, FontSize and so on are read from the
            // button whatever entry is selected; otherwise each name is derived from the selected
            // entry.
            if (softKeyPushButton != null)
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(softKeyPushButton);
                fontFamilyValue = pdc.Find(propertyFontFamily, false).GetValue(softKeyPushButton);
                fontSizeValue = pdc.Find(propertyFontSize, false).GetValue(softKeyPushButton);
                fontStyleValue = pdc.Find(propertyFontStyle, false).GetValue(softKeyPushButton);
                fontWeightValue = pdc.Find(propertyFontWeight, false).GetValue(softKeyPushButton);
                textDecorationsValue = (TextDecorationCollection)pdc.Find(propertyTextDecorations, false).GetValue(softKeyPushButton);
            }
            else
            {
                fontFamilyValue = GetProperty(selectedFontItem);
                fontSizeValue = GetProperty(selectedFontItem.Replace(propertyFontFamily, propertyFontSize));
                fontStyleValue = GetProperty(selectedFontItem.Replace(propertyFontFamily, propertyFontStyle));
                fontWeightValue = GetProperty(selectedFontItem.Replace(propertyFontFamily, propertyFontWeight));
                textDecorationsValue = (TextDecorationCollection)GetProperty(selectedFontItem.Replace(propertyFontFamily, propertyTextDecorations));
            }
            // The sample's decorations are rebuilt from the page's own black-pen instances, one
            // for each stored underline or strikethrough, and the check boxes mirror what was
            // found.
            decorationCollection.Clear();

            cbxStrikeout.IsChecked = false;
            cbxUnderline.IsChecked = false;
            if (textDecorationsValue != null)
            {
                foreach (TextDecoration decorations in textDecorationsValue)
                {
                    if (decorations.Location.Equals(TextDecorationLocation.Underline))
                    {
                        cbxUnderline.IsChecked = true;
                        decorationCollection.Add(decorationUnderline);
                    }
                    if (decorations.Location.Equals(TextDecorationLocation.Strikethrough))
                    {
                        cbxStrikeout.IsChecked = true;
                        decorationCollection.Add(decorationStrikethrough);
                    }
                }
            }
            sampleText.TextDecorations = decorationCollection;
            isPageInitialized = true;
            // fontFamilyValue must not be null here, because ToString() is called on it.
            FontFamily cff = (FontFamily)fontConverter.ConvertFromString(fontFamilyValue.ToString());

            // The Source string is selected if it is listed; otherwise the family name for the UI
            // language is tried.
            if (lboxFontFamily.Items.Contains(cff.Source))
            {
                lboxFontFamily.SelectedItem = cff.Source;
            }
            else
            {
                lboxFontFamily.SelectedItem = cff.FamilyNames[currentUILanguage];
            }
            // An exact match in the size list selects it; any other size, e.g. 13.3333, is only
            // shown as "13.33" in the text box, and the list selection is not changed.
            if (lboxFontSize.Items.IndexOf(fontSizeValue) != -1)
            {
                lboxFontSize.SelectedItem = fontSizeValue;
                tbFontSize.Text = fontSizeValue.ToString();
            }
            else
            {
                double decimalPlacesRounded = Math.Round(Convert.ToDouble(fontSizeValue), 2); //round to 2 decimal places                
                tbFontSize.Text = decimalPlacesRounded.ToString();
            }
            // Style and weight map onto the four entries: Normal and Normal give Regular, Italic
            // and Normal give Italic, and Normal and Bold give Bold. Any other pair, such as
            // Oblique with SemiBold, falls through to BoldItalic.
            if (fontStyleValue.ToString().Equals(fontNormal) &&
                fontWeightValue.ToString().Equals(fontNormal))
            {
                lboxFontStyle.SelectedItem = SelectionItem.GetSelectedItem(fontRegular, lboxFontStyle);
            }
            else if (fontStyleValue.ToString().Equals(fontItalic) &&
                fontWeightValue.ToString().Equals(fontNormal))
            {
                lboxFontStyle.SelectedItem = SelectionItem.GetSelectedItem(fontItalic, lboxFontStyle);
            }
            else if (fontStyleValue.ToString().Equals(fontNormal) &&
                fontWeightValue.ToString().Equals(fontBold))
            {
                lboxFontStyle.SelectedItem = SelectionItem.GetSelectedItem(fontBold, lboxFontStyle);
            }
            else
            {
                lboxFontStyle.SelectedItem = SelectionItem.GetSelectedItem(fontBoldItalic, lboxFontStyle);
            }
            if (lboxFontSize.SelectedItem != null)
            {
                lboxFontSize.ScrollIntoView(lboxFontSize.SelectedItem);
            }
            if (lboxFontStyle.SelectedItem != null)
            {
                lboxFontStyle.ScrollIntoView(lboxFontStyle.SelectedItem);
            }       
            if (lboxFontFamily.SelectedItem != null)
            {
                lboxFontFamily.ScrollIntoView(lboxFontFamily.SelectedItem);
            }

            double fontSize = 0;

            // Checks for invalid input for fontsize
            if (double.TryParse(tbFontSize.Text, out fontSize))
            {
                sampleText.FontSize = Convert.ToDouble(tbFontSize.Text);
                oldFontSize = sampleText.FontSize;
            }
            
            // These casts expect the stored values to be a FontStyle, a FontWeight and a
            // FontFamily.
            sampleText.FontStyle = (FontStyle)fontStyleValue;
            sampleText.FontWeight = (FontWeight)fontWeightValue;
            sampleText.FontFamily = (FontFamily)fontFamilyValue; 
            isPageInitialized = false;
        }

        /// <summary>
        /// Writes only for a user selection made while the flag is down; the listed string becomes
        /// a new FontFamily for the selected entry's property and for the sample.
        /// </summary>
        public void FontFamilySelected(object sender, SelectionChangedEventArgs e)
        {
            ListBox lb = (ListBox)sender;
            if (lb.SelectedIndex != -1 && this.isPageInitialized == false)
            {
                FontFamily ff = new FontFamily(lb.SelectedItem.ToString());
                this.Update(selectedFontItem, ff);
                sampleText.FontFamily = ff;
            }
        }

        /// <summary>
        /// Typing in the family box moves the family list to the first matching name.
        /// </summary>
        private void FontFamilyTextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            Filter(tb, this.lboxFontFamily);
        }

        /// <summary>
        /// Typing in the style box searches the style list the same way.
        /// </summary>
        private void FontStyleTextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            Filter(tb, this.lboxFontStyle);
        }
       
        // Used for FontSizeTextBox checks invalid input
        private void FontSizeTextChanged(object sender, KeyboardFocusChangedEventArgs e)
        {
           if (this.isPageInitialized == false)
            {
                TextBox tb = (TextBox)sender;
                Double fontSizeValue = sampleText.FontSize;
                try
                {
                    // A conversion failure is caught below, where the inner exception's message is
                    // shown when there is one.
                    fontSizeValue = Convert.ToDouble(tb.Text);
                    if (ValidateCallbackHelper.FontSizeValidateCallback(fontSizeValue) == false)
                    {
                        string errMsg = Properties.Resources.ArgumentOutOfRangeException_ExceedRangeFormat(
                           propertyFontSize, Constants.MinFontSize, Constants.MaxFontSize);
                        System.Windows.MessageBox.Show(errMsg);
                        e.Handled = true;
                        HighlightInput(tb);
                    }
                    else if (oldFontSize.Equals(fontSizeValue) == false)
                    {
                        Update(selectedFontItem.Replace(propertyFontFamily, propertyFontSize), fontSizeValue);
                        sampleText.FontSize = fontSizeValue;
                    }
                }
                catch (Exception ep)
                {
                    if (ep.InnerException != null)
                    {
                        System.Windows.MessageBox.Show(ep.InnerException.Message);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(ep.Message);
                    }
                    e.Handled = true;
                    HighlightInput(tb);
                }

                // After any attempt, oldFontSize takes the parsed value, even one out of range, or
                // keeps the sample's size when the conversion threw.
                oldFontSize = fontSizeValue;
            }
        }
        /// <summary>
        /// The match ignores case. An exact match selects the item and scrolls to it, but only if
        /// it is not already selected; a prefix match only scrolls. For example, "ar" scrolls to
        /// "Arial" and "arial" selects it. An empty box matches the first item as a prefix and
        /// scrolls to it.
        /// </summary>
        void Filter(TextBox textbox, ListBox listBox)
        {
            // Finds the object match in the list (if any), as the user starts typing
            string str = textbox.Text.ToLower(CultureInfo.InvariantCulture);
            string item;

            for (int i = 0; i < listBox.Items.Count; i++)
            {
                item = listBox.Items[i].ToString().ToLower(CultureInfo.InvariantCulture);
                // If the item exactly matches what is in the textbox, we highlight it
                if (str == item)
                {
                    if (listBox.SelectedItem != listBox.Items[i])
                    {
                        listBox.SelectedItem = listBox.Items[i];
                        listBox.ScrollIntoView(listBox.Items[i]);
                        return;
                    }
                }
                //If the user still types the first character of another item into the textbox, 
                else if (str.Length < item.Length)
                {
                    // Safe because this branch runs only when the typed text is shorter than the
                    // item.
                    item = item.Substring(0, str.Length); //truncate item so we can still find item based on string
                    if (item == str)
                    {
                        listBox.ScrollIntoView(listBox.Items[i]);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Switches on the invariant ItemValue; "Regular" keeps the Normal defaults. FontStyle and
        /// FontWeight are written as two separate sibling properties.
        /// </summary>
        private void FontStyleChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox lb = (ListBox)sender;
            if (lb.SelectedIndex != -1 && this.isPageInitialized == false)
            {
                FontStyle fs = FontStyles.Normal;
                FontWeight fw = FontWeights.Normal;
                string item = ((SelectionItem)lb.SelectedItem).ItemValue.ToString();

                switch (item)
                {
                    case ("Italic"):
                        fs = FontStyles.Italic;                        
                        break;
                    case ("Bold"):
                        fw = FontWeights.Bold;                        
                        break;
                    case ("BoldItalic"):
                        fs = FontStyles.Italic;
                        fw = FontWeights.Bold;                        
                        break;
                }
                Update(selectedFontItem.Replace(propertyFontFamily, propertyFontStyle), fs);
                Update(selectedFontItem.Replace(propertyFontFamily, propertyFontWeight), fw);
                sampleText.FontStyle = fs;
                sampleText.FontWeight = fw;
            }
        }

        /// <summary>
        /// The text box and the sample follow the list even while the flag is up; only the
        /// write-back waits for a user change.
        /// </summary>
        private void FontSizeChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox lb = (ListBox)sender;
            if (lb.SelectedIndex != -1)
            {                
                tbFontSize.Text = lb.SelectedItem.ToString();
                if (this.isPageInitialized == false)
                {
                    // With no SelectedValuePath set, SelectedValue is the boxed double item
                    // itself.
                    Update(selectedFontItem.Replace(propertyFontFamily, propertyFontSize), lb.SelectedValue);
                }
                sampleText.FontSize = Convert.ToDouble(tbFontSize.Text);
                // Recording the size here stops the focus handler from writing the same size a
                // second time.
                oldFontSize = sampleText.FontSize;
            }
        }

        /// <summary>
        /// Builds a new collection from the stored decorations instead of editing the stored one,
        /// then passes it to Update.
        /// </summary>
        void UpdateUnderlineDecoration(string propertyName)
        {
            TextDecorationCollection txtDecCol  = null;
            TextDecorationCollection newTDC = new TextDecorationCollection();
            object softKeyPushButton = GetSoftKeyPushButton();
            if (softKeyPushButton != null)
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(softKeyPushButton);
                txtDecCol = (TextDecorationCollection)pdc.Find(propertyName, false).GetValue(softKeyPushButton);
            }
            else
            {
                txtDecCol = (TextDecorationCollection)GetProperty(propertyName);
            }
            if (txtDecCol != null)
            {
                foreach (TextDecoration td in txtDecCol)
                {
                    newTDC.Add(td);
                }
            }
            TextDecoration newUnderline = new TextDecoration();
            newUnderline.Location = TextDecorationLocation.Underline;

            int index;
            // Checked appends an underline with the default pen. Unchecked removes one underline:
            // the last one found, because index is overwritten on each match. For example,
            // [Underline, Strikethrough, Underline] loses the item at index 2.
            if (cbxUnderline.IsChecked.Value)
            {
                newTDC.Add(newUnderline);
            }
            else
            {
                index = -1;
                foreach (TextDecoration td in newTDC)
                {
                    if (td.Location.Equals(TextDecorationLocation.Underline))
                    {
                        index = newTDC.IndexOf(td);
                    }
                }
                if (index >= 0 && newTDC.Count > index)
                {
                    newTDC.RemoveAt(index);
                }
            }

            Update(propertyName, newTDC);
        }

        /// <summary>
        /// The sample is updated first. For an entry after the first, only that entry's decorations
        /// are written. For the first entry or no selection, the plain TextDecorations property is
        /// written, then each other entry's derived property; for example, with entries FontFamily
        /// and TitleFontFamily, both TextDecorations and TitleTextDecorations change.
        /// </summary>
        private void UnderlineClicked(object sender, RoutedEventArgs e)
        {       
            if ((cbxUnderline.IsChecked.Value))
            {
                this.decorationCollection.Add(decorationUnderline);
            }
            else
            {
                this.decorationCollection.Remove(decorationUnderline);
            }
            sampleText.TextDecorations = this.decorationCollection;
            if (cboxFontItems.SelectedIndex > 0)
            {

                UpdateUnderlineDecoration(selectedFontItem.Replace(propertyFontFamily, propertyTextDecorations));
            }
            else
            {
                UpdateUnderlineDecoration(propertyTextDecorations);
                int i;
                string item;
                for (i = 1; i < cboxFontItems.Items.Count; i++)
                {
                    item = ((SelectionItem)cboxFontItems.Items[i]).ItemValue.ToString();
                    UpdateUnderlineDecoration(item.Replace(propertyFontFamily, propertyTextDecorations));
                }
            }            
        }
        /// <summary>
        /// Works like UpdateUnderlineDecoration for strikethrough: it copies the stored
        /// decorations, then appends a new strikethrough or removes the last one found.
        /// </summary>
        void UpdateStrikeoutDecoration(string propertyName)
        {
            TextDecorationCollection txtDecCol = null;
            TextDecorationCollection newTDC = new TextDecorationCollection();
            object softKeyPushButton = GetSoftKeyPushButton();
            if (softKeyPushButton != null)
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(softKeyPushButton);
                txtDecCol = (TextDecorationCollection)pdc.Find(propertyName, false).GetValue(softKeyPushButton);
            }
            else
            {
                txtDecCol = (TextDecorationCollection)GetProperty(propertyName);
            }
            if (txtDecCol != null)
            {
                foreach (TextDecoration td in txtDecCol)
                {
                    newTDC.Add(td);
                }
            }
            TextDecoration newStrikeout = new TextDecoration();
            newStrikeout.Location = TextDecorationLocation.Strikethrough;

            int index;
            if (cbxStrikeout.IsChecked.Value)
            {
                newTDC.Add(newStrikeout);
            }
            else
            {
                index = -1;
                foreach (TextDecoration td in newTDC)
                {
                    if (td.Location.Equals(TextDecorationLocation.Strikethrough))
                    {
                        index = newTDC.IndexOf(td);
                    }
                }
                if (index >= 0 && newTDC.Count > index)
                {
                    newTDC.RemoveAt(index);
                }
            }

            Update(propertyName, newTDC);
        }
        /// <summary>
        /// Updates the sample, then writes the strikethrough to one entry or, from the first entry,
        /// to the base property and every other listed entry, as UnderlineClicked does.
        /// </summary>
        private void StrikeoutClicked(object sender, RoutedEventArgs e)
        {
            if ((cbxStrikeout.IsChecked.Value))
            {
                this.decorationCollection.Add(decorationStrikethrough);
            }
            else
            {
                this.decorationCollection.Remove(decorationStrikethrough);
            }
            sampleText.TextDecorations = this.decorationCollection;
            if (cboxFontItems.SelectedIndex > 0)
            {

                UpdateStrikeoutDecoration(selectedFontItem.Replace(propertyFontFamily, propertyTextDecorations));
                                
            }
            else
            {
                UpdateStrikeoutDecoration(propertyTextDecorations);
                int i;
                string item;
                for (i = 1; i < cboxFontItems.Items.Count; i++)
                {
                    item = ((SelectionItem)cboxFontItems.Items[i]).ItemValue.ToString();
                    UpdateStrikeoutDecoration(item.Replace(propertyFontFamily, propertyTextDecorations));
                }
            }
        }
        #endregion
    }
}
