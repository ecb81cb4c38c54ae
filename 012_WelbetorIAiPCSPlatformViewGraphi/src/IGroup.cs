/*
 * Contract for a group of components. It provides a display name and a localised variant of it,
 * replaceable group information, and an enumerator of members. It also covers registering a member
 * list, unregistering, replacing one member with another, and a flag for whether the group may be
 * repositioned.
 */
#region Using Directives

using System.Collections.Generic;
using System.Windows;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// グループ化機能を実現するインターフェイス
	/// </summary>
	public interface IGroup
	{
		string DisplayName
		{get;}

		/// <summary>
		/// ローカライズされた DisplayName を返す
		/// </summary>
		/// <param name="cultureInfo">e.g.) "ja"</param>
		string GetLocalisedDisplayName(string cultureInfo);

		IGroupInformation Information
		{
			get;
			set;
		}

		IEnumerator<UIElement> Components
		{
			get;
		}

		void Register(IEnumerator<UIElement> list);

		void UnRegister();

		void Replace(UIElement oldComponent, UIElement newComponent);

		bool CanChangePosition
		{
			set;
			get;
		}
	}
}
