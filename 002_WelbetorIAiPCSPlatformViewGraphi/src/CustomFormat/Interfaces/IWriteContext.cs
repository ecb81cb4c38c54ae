using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces
{
    using System.Collections;
    using System.IO;

    /// <summary>
    /// Interface IWriteContext
    /// </summary>
    public interface IWriteContext
    {
        /// <summary>
        /// 永続化対象のCanvasを表します
        /// </summary>
        /// <value>The root.</value>
        Canvas Root { get; set; }

        /// <summary>
        /// DatalinkStreamを表します
        /// </summary>
        /// <value>The data link.</value>
        Stream DatalinkStream { get; set; }

        /// <summary>
        /// GenericNameStreamを表します
        /// </summary>
        /// <value>The generic name.</value>
        Stream GenericNameStream { get; set; }

        /// <summary>
        /// MainStreamを表します
        /// </summary>
        /// <value>The main.</value>
        Stream Main { get; set; }

        /// <summary>
        /// 永続化対象のObjectを表します
        /// </summary>
        /// <value>The persistent.</value>
        object Persistent { get; set; }

        /// <summary>
        /// 外部リンクファイルの参照用ハッシュテーブルを表します
        /// </summary>
        /// <value>外部リンクファイルの参照用ハッシュテーブル</value>
        Hashtable ExternalFileReference { get; set; }

        /// <summary>
        /// イメージをコピーするかどうかを表します
        /// </summary>
        /// <value>if set to <c>true</c> [copy image].</value>
        bool CopyImage { get; set; }

        /// <summary>
        /// BaseURIを表します
        /// </summary>
        /// <value>The base URI.</value>
        System.Uri BaseUri { get; set; }
    }
}
