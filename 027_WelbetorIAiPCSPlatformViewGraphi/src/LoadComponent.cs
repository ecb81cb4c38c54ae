using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// Outermost action of the load chain: starts the configured load services (generic names,
    /// data links) on their own threads, reads the main tree on this thread meanwhile, then waits
    /// for the services and fails with their errors, if any.
    /// </summary>
    public class LoadComponent : MultiServices<IReadContext>
    {
        public override object Execute(IReadContext param)
        {
            object result;

            ExecuteServices(param);
            try
            {
                result = ExecuteNext(param);
            }
            finally
            {
                WaitAll();
            }

            string error = GetError();
            if (!string.IsNullOrEmpty(error))
            {
                throw new InvalidOperationException(error);
            }

            return result;
        }
    }
}
