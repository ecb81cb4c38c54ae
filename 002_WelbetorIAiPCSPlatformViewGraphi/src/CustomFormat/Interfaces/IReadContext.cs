using System.IO;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces
{
    /// <summary>
    /// Interface IReadContext
    /// </summary>
    public interface IReadContext
    {
        /// <summary>
        /// 永続化対象のCanvasを表します
        /// </summary>
        /// <value>The root.</value>
        Canvas Root { get; set; }

        /// <summary>
        /// DataLinkを表します
        /// </summary>
        /// <value>The data link.</value>
        object DataLink { get; set; }

        /// <summary>
        /// GenericNameを表します
        /// </summary>
        /// <value>The generic name.</value>
        object GenericName { get; set; }

        /// <summary>
        /// 永続化対象のObjectを表します
        /// </summary>
        /// <value>The persistent.</value>
        object Persistent { get; set; }

        /// <summary>
        /// DatalinkStreamを表します
        /// </summary>
        /// <value>The data link stream.</value>
        Stream DataLinkStream { get; set; }

        /// <summary>
        /// GenericNameStreamを表します
        /// </summary>
        /// <value>The generic name stream.</value>
        Stream GenericNameStream { get; set; }

        /// <summary>
        /// MainStreamを表します
        /// </summary>
        /// <value>The main.</value>
        Stream Main { get; set; }

        /// <summary>
        /// BaseURIを表します
        /// </summary>
        /// <value>The base URI.</value>
        System.Uri BaseUri { get; set; }
    }
}
