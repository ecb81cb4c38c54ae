using System.Linq;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// Saves the data kept beside the main tree: the data-link file data of the canvas's
    /// elements, those inside its groups included (keyed by component ID), into the data-link
    /// stream, and the canvas's generic-name component's generic-name table into the
    /// generic-name stream (left empty when the canvas has none).
    /// </summary>
    public class DataSaveService : PreParsingService<IWriteContext>
    {
        public override object Execute(IWriteContext param)
        {
            UIElement[] elements = ComponentIteratorFactory.CreateIterator<IComponentIterator>(param.Root).AllChildren.ToArray();

            // The streams may hold an earlier save, or have been read to their end: they are
            // rewritten from the start.
            param.DatalinkStream.SetLength(0);
            param.GenericNameStream.SetLength(0);

            DataLinkFileDataCollection dataLinkFileData = new DataLinkFileDataCollection();
            new DesignFileDataAccessor(dataLinkFileData).PopulateFileData(elements);
            CustomBinaryHelper.Save(dataLinkFileData, param.DatalinkStream);

            // The generic-name component keeps its table, plain data, in its GenericName
            // property; the table is what the generic-name stream holds.
            GenericNameComponent genericNameComponent = elements.OfType<GenericNameComponent>().FirstOrDefault();
            if (genericNameComponent != null && genericNameComponent.GenericName != null)
            {
                CustomBinaryHelper.Save(genericNameComponent.GenericName, param.GenericNameStream);
            }

            return ExecuteNext(param);
        }
    }
}
