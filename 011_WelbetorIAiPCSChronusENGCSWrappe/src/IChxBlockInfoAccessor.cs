/*
 * Declares a disposable accessor that builds a block info list from source data and reports an
 * error code through an out parameter.
 */
using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public interface IChxBlockInfoAccessor : IDisposable
    {
        List<ChxBKEMfbBlockInfo> CreateBlockInfoList(string sourceData, out uint errorCode);
    }
}
