using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    using System.Windows.Controls;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine.DataModel;

    /// <summary>
    /// Interface IFileObject
    /// </summary>
    public interface IFileObject
    {
        /// <summary>
        /// FileAccessプロパティを取得します。
        /// </summary>
        /// <value>The file access.</value>
        FileAccess FileAccess { get; }

        /// <summary>
        /// FileShareプロパティを取得します
        /// </summary>
        /// <value>The file share.</value>
        FileShare FileShare { get; }

        /// <summary>
        /// フルパスプロパティを取得します。
        /// </summary>
        /// <value>The full path.</value>
        string FullPath { get; }

        /// <summary>
        /// MainCanvasプロパティ　
        /// </summary>
        /// <value>The main canvas.</value>
        Canvas MainCanvas { get; set; }

        /// <summary>
        /// DataLinkプロパティ
        /// </summary>
        /// <value>The data link.</value>
        object DataLink { get; set; }

        /// <summary>
        /// GenericNameプロパティ
        /// </summary>
        /// <value>The generic name.</value>
        object GenericName { get; set; }

        /// <summary>
        /// BackUpファイル名
        /// </summary>
        /// <value>The name of the backup file.</value>
        string BackupFileName { get; }

        /// <summary>
        /// Gets the file update result.
        /// </summary>
        /// <value>The file update result.</value>
        GrUpdateResult FileUpdateResult { get; }
    }
}
