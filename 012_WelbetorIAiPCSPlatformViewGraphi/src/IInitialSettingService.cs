/*
 * Extension service contract for default property values given to components. Values are read and
 * written either in a common set keyed by property name or per component Type and property name. A
 * dialog opens for one DefaultPropertiesType, announced by creation and opening events.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// 初期値を設定する機能を実現する IDesignerExtensionService
	/// </summary>
	public interface IInitialSettingService : IDesignerExtensionService
	{
		/// <summary>
		/// 初期値設定画面起動時に呼ばれる
		/// </summary>
		event DefaultPropertiesEditorEventHandler DefaultPropertiesEditorCreated;

		/// <summary>
		/// 初期値設定画面起動時に呼ばれる
		/// </summary>
		event DefaultPropertiesEditorEventHandler DefaultPropertiesEditorOpening;

		InitialSettingsType InitialSettings
		{
			set;
			get;
		}

		void OpenDefaultPropertiesDialog(DefaultPropertiesType type);

		object GetCommonPropertyValue(string propertyName);

		object GetComponentPropertyValue(
			Type componentType, string propertyName);

		void SetCommonPropertyValue(string propertyName, object value);

		void SetComponentPropertyValue(
			Type componentType, string propertyName, object value);
	}
}
