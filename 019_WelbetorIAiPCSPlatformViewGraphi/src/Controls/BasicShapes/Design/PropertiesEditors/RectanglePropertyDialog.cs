using System;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors
{
	/// <summary>
	/// Implementation of the dialog for rectangle element's properties editing.
	/// </summary>
	public class RectanglePropertyDialog : WpfComponentEditor
	{
		/// <summary>
		/// Initializes a new instance of <see cref="RectanglePropertyDialog"/> class.
		/// </summary>
		public RectanglePropertyDialog()
		{
		}

		/// <summary>
		/// Return the type of pages used for rectangle element's property page.
		/// </summary>
		/// <returns></returns>
		protected override Type[] GetComponentEditorPages()
		{
			// Reordering these entries changes which page GetInitialComponentEditorPageIndex opens
			// first.
			Type[] editors =
					{
						typeof (GeneralPropertyPage),
						typeof (LinePropertyPage),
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
			// This must stay below the array's length of three. Counting from zero, 1 selects
			// LinePropertyPage.
			return 1;
		}
	}
}
