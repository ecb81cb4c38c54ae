using System;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors
{
	/// <summary>
	/// Implementation of the dialog for text element's properties editing.
	/// </summary>
	public class TextPropertyDialog : WpfComponentEditor
	{
		/// <summary>
		/// Initializes a new instance of <see cref="TextPropertyDialog"/> class.
		/// </summary>
		public TextPropertyDialog()
		{
		}

		/// <summary>
		/// Return the type of pages used for text element's property page.
		/// </summary>
		/// <returns></returns>
		protected override Type[] GetComponentEditorPages()
		{
			// Reordering these entries changes which page GetInitialComponentEditorPageIndex opens
			// first.
			Type[] editors =
					{
						typeof (GeneralPropertyPage),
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
			// Counting from zero, 2 selects DisplayPropertyPage, the last entry. Removing a page
			// from the array would put this index out of range.
			return 2;
		}
	}
}
