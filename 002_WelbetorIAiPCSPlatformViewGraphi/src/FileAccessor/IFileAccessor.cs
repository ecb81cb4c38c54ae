using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    /// <summary>
    /// Interface IFileAccessor
    /// </summary>
    public interface IFileAccessor
    {
        /// <summary>
        /// ファイルをクローズします。
        /// </summary>
        /// <param name="iFileObject">IFileObjectのオブジェクト</param>
        void Close(IFileObject iFileObject);

        /// <summary>
        /// ファイルをオープンします。
        /// </summary>
        /// <param name="path">ファイルへのパス</param>
        /// <param name="fileAccess">FileAccessオブジェクト</param>
        /// <param name="fileShare">FileShareオブジェクト</param>
        IFileObject Open(string path, FileAccess fileAccess, FileShare fileShare);

        /// <summary>
        /// ディレクトリがなかった場合、ディレクトリを作成しファイルをオープンします。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="fileMode">FileMode オブジェクト</param>
        /// <param name="access">アクセスモード</param>
        /// <param name="fileShare">FileShare オブジェクト</param>
        /// <returns>IFileObject</returns>
        IFileObject Open(string path, FileMode fileMode, FileAccess access, FileShare fileShare);

        /// <summary>
        /// ファイルを読込みます。
        /// </summary>
        /// <param name="iFileObject">IFileObjectのオブジェクト</param>
        void Read(ref IFileObject iFileObject);

        /// <summary>
        /// ファイルを削除します。
        /// </summary>
        /// <param name="iFilebject">IFileObjectのオブジェクト</param>
        void Remove(IFileObject iFilebject);

        /// <summary>
        /// ファイルにIFileObjectの中身を書き込みます。
        /// </summary>
        /// <param name="iFileObject">IFileObjectのオブジェクト</param>
        void Write(IFileObject iFileObject);

        /// <summary>
        /// ファイル名を変更します
        /// </summary>
        /// <param name="iFileObj">IFileObjectのオブジェクト</param>
        /// <param name="newName">新しい名前</param>
        void Rename(IFileObject iFileObj, string newName);

        /// <summary>
        /// Writes the specified i file object.
        /// </summary>
        /// <param name="iFileObject">The i file object.</param>
        /// <param name="withBackUp">if set to <c>true</c> [with back up].</param>
        void Write(IFileObject iFileObject, bool withBackUp);

        /// <summary>
        /// Copies the specified i file object.
        /// </summary>
        /// <param name="iFileObject">The i file object.</param>
        /// <param name="dstHdrFilePath">The destination hdr file path.</param>
        void Copy(IFileObject iFileObject, string dstHdrFilePath);

        /// <summary>
        /// Imports the specified i file object.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="iFileObject">The i file object.</param>
        void Import(string path, IFileObject iFileObject);
    }
}
