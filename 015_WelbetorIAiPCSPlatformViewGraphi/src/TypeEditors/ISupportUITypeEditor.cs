namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors
{
    using System;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// This interface is to be implemented by all UI Type Editor UI control.
    /// </summary>
    public interface ISupportUITypeEditor
    {
        /// <summary>
        /// Save any changes made in this UI.
        /// </summary>
        void SavePendingChanges();

        /// <summary>
        /// Property descriptor accessor property.
        /// Note: Property shall be public because this is being called from the main dialog to link this information.
        /// </summary>
        PropertyDescriptor PropertyDescriptor { get; set; }

        /// <summary>
        /// True if this type editor is the target of a property editor. False, if only meant for editing the 
        /// component or meant to update other properties.
        /// </summary>
        bool IsPropertyEditor { get; set; }

        /// <summary>
        /// Property of selected objects.
        /// Note: Property shall be public because this is being called from the main dialog to set this information.
        /// </summary>
        object[] SelectedObjects { get; set; }
    }
}
