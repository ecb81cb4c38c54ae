using System;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// チェック関数クラス
    /// </summary>
    public interface IChxCheckFunctionAccessor : IDisposable
    {
        /// <summary>
        /// タグ名チェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckTagName(string param, string inputData);

        /// <summary>
        /// HELP番号チェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckHelpNo(string param, string inputData);

        /// <summary>
        /// TEMPUNITチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckTempUnit(string param, string inputData);

        /// <summary>
        /// PRESSUNITチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckPressUnit(string param, string inputData);

        /// <summary>
        /// ITEMチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckDataItem(string param, string inputData);

        /// <summary>
        /// ANSWERBACKチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckAnsewrBack(string param, string inputData);

        /// <summary>
        /// DIGITチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckDigit(string param, string inputData);

        /// <summary>
        /// EXTFLOAT(-INF)チェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckExtFloatForMinusINF(string param, string inputData);

        /// <summary>
        /// EXTFLOAT(INF)チェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckExtFloatForINF(string param, string inputData);

        /// <summary>
        /// BLOCKIDチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckBlockID(string param, string inputData);

        /// <summary>
        /// LABELチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckLabel(string param, string inputData);

        /// <summary>
        /// ALIASチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckAlias(string param, string inputData);

        /// <summary>
        /// CHANNELチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckChannelNumber(string param, string inputData);

        /// <summary>
        /// PIOTAGチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckPIOTagName(string param, string inputData);

        /// <summary>
        /// MATRIXチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckMatrix(string param, string inputData);

        /// <summary>
        /// STSCHGチェック
        /// </summary>
        /// <param name="param">チェック関数引数</param>
        /// <param name="inputData">チェック対象文字列</param>
        /// <returns>チェック結果</returns>
        uint ChxCheckStsChange(string param, string inputData);
    }
}
