using System;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// Typファイルアクセスクラス
    /// </summary>
    public interface IChxBKETypicalFileAccessor : IDisposable
    {
        /// <summary>
        /// Typファイルを読み込む
        /// </summary>
        /// <param name="typFolderPath">ファイルのフォルダパス</param>
        /// <param name="typicalData">取得データ</param>
        /// <param name="chWorkingCopyFolderPath">作業フォルダ</param>
        /// <returns>処理結果</returns>
        uint ReadTypFile(string typFolderPath, out ChxBKETypicalData typicalData, string chWorkingCopyFolderPath);

        /// <summary>
        /// TYPSファイルを読み込む
        /// </summary>
        /// <param name="typFolderPath">ファイルのフォルダパス</param>
        /// <param name="typs">取得データ</param>
        /// <returns>処理結果</returns>
        uint ReadTYPS(string typFolderPath, out string typs);

        /// <summary>
        /// Typファイルを書き込む
        /// </summary>
        /// <param name="typFolderPath">ファイルのフォルダパス</param>
        /// <param name="typicalData">データ</param>
        /// <returns>処理結果</returns>
        uint WriteTypFile(string typFolderPath, ChxBKETypicalData typicalData);
    }
}
