using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors
{
	/// <summary>
	/// Implementation of the dialog for sector element's properties editing.
	/// </summary>
	class SectorPropertyDialog
	{
		/// <summary>
		/// Initializes a new instance of <see cref="SectorPropertyDialog"/> class.
		/// </summary>
		public SectorPropertyDialog()
		{
		}
	}
}
