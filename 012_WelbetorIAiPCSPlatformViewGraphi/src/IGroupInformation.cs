/*
 * Cloneable description attached to a group: a display name, a localised name, a per-property
 * check on whether updates are allowed, and whether runtime serialization is required.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface IGroupInformation : ICloneable
	{
		string DisplayName
		{
			get;
		}

		/// <summary>
		/// RequireRuntimeSerializationがtrueのときは必ず実装して下さい
		/// </summary>
		/// <param name="cultureInfo"></param>
		/// <returns></returns>
		string GetLocalisedDisplayName(string cultureInfo);

		bool CanUpdateProperty(string propertyName);

		/// <summary>
		/// trueはネストを持たないsetValueを解析することを意味する
		/// </summary>
		bool RequireRuntimeSerialization
		{
			get;
		}
	}
}
