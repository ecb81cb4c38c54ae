/*
 * Maps the CustomSerializerSettings configuration section. The default-collection property with an
 * empty key lets the Services elements sit directly inside the section element.
 */
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Configuration
{
    /// <summary>
    /// アプリケーションの設定ファイルの"CustomSerializerSettings"、このセクションのための設定コンテナ。
    /// 子のみを含む。つまり、インスタンスはサービス設定を含むもの。
    /// </summary>
    public class CustomIOSettings : ConfigurationSection
    {
        /// <summary>
        /// ダミーキー。
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public ServiceSets ConfigItemCollectionSet
        {
            get { return (ServiceSets)this[""]; }
            set { this[""] = value; }
        }

    }
}
