using System.Globalization;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Designer.Group
{
    /// <summary>
    /// The group information of a linked part: a group (GroupComponent.Information) that was
    /// placed from a linked-part file and is saved with the graphic.
    /// </summary>
    public class LinkedPartInformation : IGroupInformation
    {
        public string DisplayName
        {
            get { return Resource.Common.LinkedPartInfo_DisplayName; }
        }

        public string GetLocalisedDisplayName(string cultureInfo)
        {
            return Resource.Common.ResourceManager.GetString(Resource.Common.ResourceNames.LinkedPartInfo_DisplayName, new CultureInfo(cultureInfo));
        }

        public bool CanUpdateProperty(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// A linked part is written into the run-time (binary) graphic file.
        /// </summary>
        public bool RequireRuntimeSerialization
        {
            get { return true; }
        }

        public object Clone()
        {
            return new LinkedPartInformation();
        }
    }
}
