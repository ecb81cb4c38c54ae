using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common
{
    /// <summary>
    /// What a provider needs besides the function to carry it out: the generic names the function
    /// uses and the element they are resolved for.
    /// </summary>
    public class ExecutionArgs : EventArgs
    {
        public ExecutionArgs(ICollection<string> genericNames, object genericNameContext)
        {
            this.GenericNames = genericNames;
            this.GenericNameContext = genericNameContext;
        }

        public ICollection<string> GenericNames { get; private set; }

        public object GenericNameContext { get; private set; }
    }
}
