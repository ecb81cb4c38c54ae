/*
 * Declares a public class with no fields and an empty public constructor, so creating one sets up
 * no state.
 */
using Microsoft.Win32;
using System.Runtime.ExceptionServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using msclr.interop;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    public class OdbhMultiProject
    {
        #region Public SUbroutines

        // Subroutine for C# to analyze ODBH
        public OdbhMultiProject() {}

        #endregion
    }
}
