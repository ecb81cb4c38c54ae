using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    ///  Sebol document contents
    /// </summary>
    internal class SebolFileInfo
    {
        /// <summary>
        /// Block statement information
        /// </summary>
        public List<BlockStatementInfo> blockStatementInfoList     = new List<BlockStatementInfo>();

        /// <summary>
        ///  PB generic function beginning to call statement messages
        /// </summary>
        public List<GennameStatementInfo> genericStatementInfoList = new List<GennameStatementInfo>();

        /// <summary>
        ///  Assignment statement information
        /// </summary>
        public List<AssignStatementInfo> assignStatementInfoList   = new List<AssignStatementInfo>();

        /// <summary>
        /// SEBOL user-defined function
        /// </summary>
        public List<FunctionStatementInfo> functionList            = new List<FunctionStatementInfo>();

        /// <summary>
        ///  Definition statement information
        /// </summary>
        public List<DefineStatementInfo> defineStatementInfoList   = new List<DefineStatementInfo>();

    }
}
