using System.ComponentModel;
using System.Linq;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// Saves the data kept beside the main tree: the data-link file data of the canvas's
    /// elements (keyed by component ID) into the data-link stream, and the canvas's generic-name
    /// component's generic-name table into the generic-name stream (left empty when the canvas
    /// has none).
    /// </summary>
    public class DataSaveService : PreParsingService<IWriteContext>
    {
        private const string GenericNameProperty = "GenericName";

        public override object Execute(IWriteContext param)
        {
            UIElement[] elements = param.Root.Children.Cast<UIElement>().ToArray();

            // The streams may hold an earlier save, or have been read to their end: they are
            // rewritten from the start.
            param.DatalinkStream.SetLength(0);
            param.GenericNameStream.SetLength(0);

            DataLinkFileDataCollection dataLinkFileData = new DataLinkFileDataCollection();
            new DesignFileDataAccessor(dataLinkFileData).PopulateFileData(elements);
            CustomBinaryHelper.Save(dataLinkFileData, param.DatalinkStream);

            // The generic-name component keeps its table in its GenericName property; the
            // table, plain data, is what the generic-name stream holds.
            IGenericName genericNameComponent = elements.OfType<IGenericName>().FirstOrDefault();
            if (genericNameComponent != null)
            {
                PropertyDescriptor genericNameProperty = TypeDescriptor.GetProperties(genericNameComponent)[GenericNameProperty];
                object genericName = genericNameProperty != null ? genericNameProperty.GetValue(genericNameComponent) : null;
                if (genericName != null)
                {
                    CustomBinaryHelper.Save(genericName, param.GenericNameStream);
                }
            }

            return ExecuteNext(param);
        }
    }
}
