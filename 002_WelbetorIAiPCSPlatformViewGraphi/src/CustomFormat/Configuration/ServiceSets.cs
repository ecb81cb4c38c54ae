/*
 * Describes to the .NET configuration system the collection of Services elements inside the
 * CustomSerializerSettings section. It is a BasicMap whose items appear as elements named
 * Services; each one is created by CreateNewElement and keyed by its Name attribute.
 */
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Configuration
{
    /// <summary>
    /// アプリケーションの設定ファイルの"CustomSerializerSettings"、のアイテム構成設定。
    /// 子のみを含む。つまり、インスタンスはサービス設定を含むもの。
    /// </summary>
    public class ServiceSets : ConfigurationElementCollection
    {
        #region Overrides

        /// <summary>
        /// CollectionTypeプロパティの実装のオーバライド。アイテム定義を示す。
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        /// <summary>
        /// ElementNameプロパティの実装のオーバライド。XMLフラグメントの名称を示す。
        /// </summary>
        protected override string ElementName
        {
            get
            {
                return "Services";
            }
        }

        /// <summary>
        /// 指定された構成要素のキーを取得します。
        /// </summary>
        /// <param name="element">構成要素</param>
        /// <returns>指定された構成要素のキー</returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // The Name is the element's key, and it is also the value ConfigurationManagement
            // compares against Load or Save.
            return ((Services)element).Name;
        }

        /// <summary>
        /// 既定のオーバーライドです。プロパティを作成します。
        /// </summary>
        /// <returns>作成されたオーバーライドを表すConfigurationElement</returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new Services();
        }

        #endregion
    }
}
