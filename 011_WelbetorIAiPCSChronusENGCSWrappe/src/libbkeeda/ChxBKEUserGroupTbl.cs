using System;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
	/// <summary>
	/// Ｉ／Ｏユーザグループ
	/// </summary>
	public struct ChxBKEUserGroupTbl
	{
		/// <summary>
		/// ユーザグループ別ＩＤ
		/// </summary>
		private UInt32 u32UserGroupID;
		/// <summary>
		/// ユーザグループ別ＩＤ
		/// </summary>
		public UInt32 UserGroupID
		{
			// This ID is the lookup key for the user group.
			get
			{
				return u32UserGroupID;
			}
			set
			{
				u32UserGroupID = value;
			}
		}

		/// <summary>
		/// グループ名
		/// </summary>
		private string strUserGroupName;

		/// <summary>
		/// グループ名
		/// </summary>
		public string UserGroupName
		{
			// The group name may be null, since a default struct holds null.
			get
			{
				return strUserGroupName;
			}
			set
			{
				strUserGroupName = value;
			}
		}
	}
}
