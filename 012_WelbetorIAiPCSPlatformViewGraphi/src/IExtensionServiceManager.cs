/*
 * Registry of designer extension services: services are added, enumerated, and fetched through a
 * generic lookup by type.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public interface IExtensionServiceManager
    {
        void AddService(IDesignerExtensionService service);

        IEnumerator<IDesignerExtensionService> ExtentionServices
        {
            get;
        }

        T LookUpService<T>() where T : IDesignerExtensionService;
    }
}
