using System;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// Reads drawing instruction templates from a schema folder, then looks up one instruction's
    /// INST data by ID and SUBID.
    /// </summary>
    public interface IChxCBKEDrawingSchemaAccessor : IDisposable
    {
        /// <summary>
        /// 命令テンプレート取得
        /// </summary>
        /// <param name="schemaFolderPath">スキーマフォルダのパス</param>
        /// <returns>命令テンプレート取得結果</returns>
        uint ReadDrawSrcSchema(string schemaFolderPath);

        /// <summary>
        /// 命令情報取得
        /// </summary>
        /// <param name="id">命令のIDの値</param>
        /// <param name="subId">命令のSUBIDの値</param>
        /// <param name="inst">INSTオプションの値</param>
        /// <param name="instData">指定した命令のINSTデータ</param>
        /// <returns>命令情報取得結果</returns>
        uint ReadInstData(string id, string subId, string inst, out ChxCBKEInstData instData);
    }
}
