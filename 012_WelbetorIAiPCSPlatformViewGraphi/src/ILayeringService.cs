/*
 * Extension service contract for layers identified by string IDs. It creates a layer by name,
 * deletes, activates, shows and hides layers, moves components from one layer to another, and
 * checks per component whether adding or selecting is permitted.
 */
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// レイヤー機能を実現するインターフェイス
	/// </summary>
	public interface ILayeringService : IDesignerExtensionService
	{
		bool ActivateLayer(string layerID);

		void ShowLayer(string layerID);

		void HideLayer(string layerID);

		/// <param name="layerName">Name of the layer.</param>
		void CreateLayer(string layerName);

		void DeleteLayer(string layerID);

		void MoveComponentsToLayer(ICollection<UIElement> components,
			string sourceLayerID, string targetLayerID);

		bool CanAdd(UIElement component);

		bool CanSelect(UIElement component);
	}
}
