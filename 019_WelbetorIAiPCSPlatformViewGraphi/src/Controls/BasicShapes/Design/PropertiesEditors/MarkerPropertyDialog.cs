using System;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors
{
	/// <summary>
	/// Implementation of the dialog for marker element's properties editing.
	/// </summary>
	public class MarkerPropertyDialog : WpfComponentEditor
	{
		/// <summary>
		/// Initializes a new instance of <see cref="MarkerPropertyDialog"/> class.
		/// </summary>
		public MarkerPropertyDialog()
		{
		}

		/// <summary>
		/// Return the type of pages used for marker element's property page.
		/// </summary>
		/// <returns></returns>
		protected override Type[] GetComponentEditorPages()
		{
			// The first page opened is chosen by its position in this array, so reordering it
			// changes which page opens first.
			Type[] editors =
					{
							typeof (GeneralPropertyPage),
							typeof (TwoDimensionGraphPropertyPage),
					};
			return editors;
		}

		/// <summary>
		/// Return index of first page used in the multi property page.
		/// </summary>
		/// <returns></returns>
		protected override uint GetInitialComponentEditorPageIndex()
		{
			// This must stay within the bounds of the array above. Counting from zero, 1 selects
			// TwoDimensionGraphPropertyPage.
			return 1;
		}
	}
}
