using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// First service of the save chain: gives every element of the canvas, those inside its groups
    /// included, a component ID unique in the canvas, the key under which the data-link file data
    /// of the element is saved. IDs already given are kept; a missing (0) or repeated ID gets the
    /// next free number.
    /// </summary>
    public class InsertID : PreParsingService<IWriteContext>
    {
        public override object Execute(IWriteContext param)
        {
            HashSet<uint> usedIds = new HashSet<uint>();
            List<UIElement> withoutId = new List<UIElement>();
            uint maxId = 0;

            foreach (UIElement element in ComponentIteratorFactory.CreateIterator<IComponentIterator>(param.Root).AllChildren)
            {
                uint id = CommonProperties.GetComponentID(element);
                if (id == 0 || !usedIds.Add(id))
                {
                    withoutId.Add(element);
                }
                else if (id > maxId)
                {
                    maxId = id;
                }
            }

            foreach (UIElement element in withoutId)
            {
                CommonProperties.SetComponentID(element, ++maxId);
            }

            return ExecuteNext(param);
        }
    }
}
