using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Implementation of the dialog for alarm notification element's properties editing.
    /// </summary>
    public class AlarmNotificationPropertyDialog : WpfComponentEditor
    {
        /// <summary>
        /// Initializes a new instance of <see cref="AlarmNotificationPropertyDialog"/> class.
        /// </summary>
        public AlarmNotificationPropertyDialog() : base()
        {
        }

        /// <summary>
		/// Return the type of pages used for alarm notification element's property page.
		/// </summary>
		/// <returns></returns>
		protected override Type[] GetComponentEditorPages()
		{
			// The first page opened is chosen by its position here, so inserting or reordering
			// entries changes it.
			Type[] editors =
            {
				typeof (GeneralPropertyPage),
                typeof (AlarmNotificationPropertyPage),
				typeof (FontPropertyPage),
				typeof (DisplayPropertyPage),
			};
			return editors;
		}

        /// <summary>
		/// Return index of first page used in the multi property page.
		/// </summary>
		/// <returns></returns>
		protected override uint GetInitialComponentEditorPageIndex()
		{
            // This must stay below the array's length of four. Counting from zero, 1 selects
            // AlarmNotificationPropertyPage rather than the font or display page.
            return 1;
		}
    }
}
