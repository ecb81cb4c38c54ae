using System;
using System.Reflection;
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
                uint ret = Module1.OdTrTagDef(tagPlant->tagName, startNo, maxNumber, groupNo, &definitions, &count);
                if (ret != 0)
                {
                    return (ulong)BkCommon.ToErrorCode(MethodBase.GetCurrentMethod().Name, GetType().Name, ret, true);
                }
                try
                {
                    trTagDef = new OdtTrTagDef[count];
                    for (int i = 0; i < count; i++)
                    {
                        _OdtTrTagDef* d = definitions + i;
                        trTagDef[i].RefStnName = ToText(d->refStnName, 8);
                        trTagDef[i].RefBlockNo = d->refBlockNo;
                        trTagDef[i].OwnBlockNo = d->ownBlockNo;
                        trTagDef[i].GroupNo = d->groupNo;
                        trTagDef[i].PenNo = d->penNo;
                        trTagDef[i].TagName = ToText(d->tagName, 16);
                        trTagDef[i].ItemName = ToText(d->itemName, 8);
                        trTagDef[i].Array1 = d->array1;
                        trTagDef[i].Array2 = d->array2;
                        trTagDef[i].GatherPeriod = d->gatherPeriod;
                        trTagDef[i].GatherType = d->gatherType;
                    }
                }
                finally
                {
                    Module1.sy(definitions);
                }
            }
            return 0;
        }

        private static unsafe string ToText(byte* field, int length)
        {
            byte[] buffer = new byte[length];
            for (int i = 0; i < length; i++)
            {
                buffer[i] = field[i];
            }
            return DataMarshal.ByteArrayToString(buffer);
        }
    }
}
