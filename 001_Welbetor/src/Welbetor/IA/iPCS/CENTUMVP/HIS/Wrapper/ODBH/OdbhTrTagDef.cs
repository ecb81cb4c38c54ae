using System;
using System.Reflection;
using System.Runtime.InteropServices;
using msclr.interop;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    internal partial class OdbhTrTagDef
    {
        /// <summary>
        /// Reads the trend tag definitions of a tag from the operation database: from the
        /// startNo-th on, at most maxNumber (0: all), of group groupNo (0: any group).
        /// Returns 0 on success, otherwise the error code built by BkCommon.ToErrorCode.
        /// </summary>
        public unsafe ulong OdTrTagDef(OdtTagPlant tgName, int startNo, int maxNumber, int groupNo, out OdtTrTagDef[] trTagDef)
        {
            trTagDef = new OdtTrTagDef[0];
            using (marshal_context context = new marshal_context())
            {
                Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagPlant._OdtTagPlant* tagPlant = context.MarshalTagPlant(&tgName);
                _OdtTrTagDef* definitions = null;
                int count = 0;
                uint ret = Module1.OdTrTagDef(tagPlant->plantName, tagPlant->tagName, startNo, maxNumber, groupNo, &definitions, &count);
                if (ret != 0)
                {
                    return (ulong)BkCommon.ToErrorCode(MethodBase.GetCurrentMethod().Name, GetType().Name, ret, true);
                }
                try
                {
                    trTagDef = new OdtTrTagDef[count];
                    for (int i = 0; i < count; i++)
                    {
                        // OdtTrTagDef is laid out as the native record, so each is marshalled whole.
                        trTagDef[i] = (OdtTrTagDef)Marshal.PtrToStructure((IntPtr)(definitions + i), typeof(OdtTrTagDef));
                    }
                }
                finally
                {
                    Module1.OperatorDeleteArray(definitions);
                }
            }
            return 0;
        }
    }
}
