/*
 * Reads datalink modifiers back at runtime. IdentifyAssociatedFileData picks one component's data
 * by name and keeps it in fileData. GetModifier then looks up elements by component ID in that
 * data, so it depends on that call coming first.
 */
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.File
{
    public class RuntimeFileDataAccessor : DataLinkFileDataAccessor
    {
        private DataLinkFileData fileData;

        public RuntimeFileDataAccessor(object data)
            : base(data)
        {
        }

        internal void IdentifyAssociatedFileData(string dlcName)
        {
            if (!this.AllDataLinkFileData.HasSupportingDataLinkComponent(dlcName, out fileData))
            {
                Logger.Instance.Warn(string.Format("Cannot find associated DataLink file data: {0}", dlcName));
            }
        }

        public DataLinkModifier GetModifier(UIElement element)
        {
            uint id = CommonProperties.GetComponentID(element);

            DataLinkModifier modifier;
            // The bool result is ignored. An element with no entry yields a null modifier.
            fileData.HasDataLinkModifier(id, out modifier);

            return modifier;
        }
    }
}
