/*
 * Maps a KeyType to a new instance of the matching BaseActionKey subclass and passes args
 * unchanged to its constructor. An unlisted type, or any exception thrown by a constructor, yields
 * null, so callers must check for null.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// 相互参照チェッカーオブジェクト生成クラス
    /// </summary>
    internal static class ActionKeyFactory
    {
        /// @brief 相互参照チェッカーオブジェクトを生成する
        /// @param[in] type 生成するオブジェクトのタイプ
        /// @param[in] args コンストラクタに渡す引数
        /// @return BaseActionKeyを継承したインスタンス
        public static BaseActionKey CreateKey(KeyType type, Object args)
        {
            BaseActionKey rtn = null;
            try
            {
                // 対象オブジェクトの生成
                switch (type)
                {
                    case KeyType.Matrix: rtn = new MatrixRefSearcher(args);
                        break;
                    case KeyType.Recipe: rtn = new RecipeCrossChecker(args);
                        break;
                    case KeyType.RecipeOperation: rtn = new RcpOpRefSearcher(args);
                        break;
                    case KeyType.IncludeFile: rtn = new SebolIncludeFileRefSearcher(args);
                        break;
                    case KeyType.ResidentUnitInstrument: rtn = new ResidentUnitInstTagCrossChecker(args);
                        break;
                    case KeyType.Sebol: rtn = new SebolUserFuncRefSearcher(args);
                        break;
                    case KeyType.SfcBlock: rtn = new SfcBlockTagCrossChecker(args);
                        break;
                    case KeyType.SfcSequence: rtn = new SfcSequenceRefSearcher(args);
                        break;
                    case KeyType.UnitProcedure: rtn = new UnitProcedureRefSearcher(args);
                        break;
                    default:
                        rtn = null;
                        break;
                }
            }
            catch (Exception)
            {
                // The exception is dropped without logging here; MatrixRefSearcher, for one, logs
                // its error before throwing.
                rtn = null;
            }
            return rtn;
        }
    }
}
