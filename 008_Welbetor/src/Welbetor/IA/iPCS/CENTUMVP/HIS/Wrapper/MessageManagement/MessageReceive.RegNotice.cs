using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    public partial class MessageReceive
    {
        /// <summary>
        /// Asks for notice messages to the registrant named by its categories; the registration
        /// is kept until Dispose. Returns 0 on success, otherwise the error code built by
        /// BkCommon.ToErrorCode.
        /// </summary>
        /// <exception cref="ArgumentNullException">A category name is null.</exception>
        public virtual UInt64 BKHMsRegNotice(string bigCategory, string mediumCategory, string smallCategory)
        {
            if (bigCategory == null)
                throw new ArgumentNullException("bigCategory");
            if (mediumCategory == null)
                throw new ArgumentNullException("mediumCategory");
            if (smallCategory == null)
                throw new ArgumentNullException("smallCategory");

            Int64 retVal = 0;
            int newRegId;
            uint ret = Module1.BKHMsOpenNotice(bigCategory, mediumCategory, smallCategory, out newRegId);
            if (ret != 0)
                retVal = BkCommon.ToErrorCode(System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, 65537u, true);
            else
                this.regId = newRegId;

            return (ulong)retVal;
        }
    }
}
