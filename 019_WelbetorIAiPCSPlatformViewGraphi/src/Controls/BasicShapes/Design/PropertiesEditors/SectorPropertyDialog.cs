using System;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors
{
	/// <summary>
	/// Implementation of the dialog for sector element's properties editing.
	/// </summary>
	public class SectorPropertyDialog : WpfComponentEditor
	{
		/// <summary>
		/// Initializes a new instance of <see cref="SectorPropertyDialog"/> class.
		/// </summary>
		public SectorPropertyDialog()
		{
		}

		/// <summary>
		/// A sector is an arc closed through its centre: the arc's pages and a fill.
		/// </summary>
		protected override Type[] GetComponentEditorPages()
		{
			return new Type[] { typeof(GeneralPropertyPage), typeof(LinePropertyPage), typeof(ArcPropertyPage), typeof(DisplayPropertyPage) };
		}

		/// <summary>
		/// Opens on the arc page (index 2 above).
		/// </summary>
		protected override uint GetInitialComponentEditorPageIndex()
		{
			return 2;
		}
	}
}
