using System;
using System.Windows;
using System.Windows.Controls;
using System.Drawing.Design;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using System.Drawing.Drawing2D;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors
{
    /// <summary>
    /// Drop-down editor that lets the user pick strike-through, underline or no decoration for a
    /// text property.
    /// </summary>
    public class IPCSTextDecorationsTypeEditor : WpfComponentUITypeEditor
    {
        /// <summary>
        /// Localized editor token
        /// </summary>
        private static string editorStrikeOut = "Strikeout";

        private static string editorUnderline = "Underline";
        
        /// <summary>
        /// The edSvc
        /// </summary>
        private IWindowsFormsEditorService edSvc = null;
        
        /// <summary>
        /// The listbox
        /// </summary>
        private System.Windows.Forms.ListBox listbox;

        /// <summary>
        /// Set when an entry is clicked during the current drop-down.
        /// </summary>
        private bool itemPicked = false;

        /// <summary>
        /// One list box is built per editor instance and reused on every drop-down.
        /// </summary>
        public IPCSTextDecorationsTypeEditor()
        {
            listbox = new System.Windows.Forms.ListBox();
            // Any mouse press closes the drop-down, so a single click both selects the item and
            // commits it.
            listbox.MouseDown += new MouseEventHandler(listbox_MouseDown);
            listbox.PreviewKeyDown += new PreviewKeyDownEventHandler(listbox_PreviewKeyDown);
            StringCollection list = new StringCollection();
            list.Add(editorStrikeOut);
            list.Add(editorUnderline);
            // The empty entry stands for "no decoration" and maps to an empty
            // TextDecorationCollection in EditValue.
            list.Add("");
            listbox.DataSource = list;
            // The height fits the three entries without a scroll bar.
            listbox.Height = 43;
        }

        /// <summary>
        /// Handles the MouseDown event of the listbox control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void listbox_MouseDown(object sender, MouseEventArgs e)
        {
            // edSvc is only set while EditValue runs, so a click before the first edit must not
            // use it.
            if (edSvc != null)
            {
                itemPicked = true;
                edSvc.CloseDropDown();
            }
        }

        /// <summary>
        /// Return closes the drop-down through the property grid, so it picks the selected entry
        /// as a click does.
        /// </summary>
        private void listbox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                itemPicked = true;
            }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {           
            return UITypeEditorEditStyle.DropDown;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {                       
            // The service is stored in a field so the MouseDown handler can close the drop-down.
            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));           
            if (edSvc != null)
            {
                // This call blocks until the drop-down closes, so SelectedItem is read only after
                // the user has chosen.
                itemPicked = false;
                edSvc.DropDownControl(listbox);
                if (!itemPicked || listbox.SelectedItem == null)
                {
                    return value;
                }
                // SelectedItem is compared by text against the same tokens that filled the list,
                // so renaming a token keeps both sides in step.
                String selectText = listbox.SelectedItem.ToString();
                if (selectText == editorStrikeOut)
                {
                    return TextDecorations.Strikethrough;
                }
                else if (selectText == editorUnderline)
                {
                    return TextDecorations.Underline;
                }
                else if (selectText == "")
                {
                    // A new empty collection is returned, so the property ends up with no
                    // decoration at all.
                    TextDecorationCollection tdc = new TextDecorationCollection();
                    return tdc;
                }
            }
            // Without the editor service, or with unmatched text, the original value is kept
            // unchanged.
            return value;
        }


        #region PropertyValueUIHandler method override

        /// <summary>
        /// Paints the value.
        /// </summary>
        /// <param name="e">The e.</param>
        public override void PaintValue(PaintValueEventArgs e)
        {

        }

        /// <summary>
        /// Gets a value indicating whether [paint value supported] [the specified context].
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        ///   <c>true</c> if [paint value supported] [the specified context]; otherwise, <c>false</c>.
        /// </returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Gets the component editor pages.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="propertyDescriptor">The property descriptor.</param>
        /// <returns></returns>
        protected override System.Windows.Controls.Page[] GetComponentEditorPages(
            object component, PropertyDescriptor propertyDescriptor)
        {
            return null;
        }
        
    }
}
