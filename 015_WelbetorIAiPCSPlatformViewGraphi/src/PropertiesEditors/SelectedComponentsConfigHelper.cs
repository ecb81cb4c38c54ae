namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    using System.Collections.Specialized;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration;

    /// <summary>
    /// Reads, per component type, which property the display page edits as the component's
    /// fill. The mapping is the configuration section "selectedComponentsDisplayFill" (a
    /// NameValueSectionHandler section: key = component type name or full name, value =
    /// property name). Without the section or an entry, no property is named.
    /// </summary>
    public sealed class SelectedComponentsConfigHelper
    {
        /// <summary>
        /// Name of the configuration section.
        /// </summary>
        public const string DisplayFillSectionName = "selectedComponentsDisplayFill";

        private static readonly SelectedComponentsConfigHelper instance = new SelectedComponentsConfigHelper();

        private SelectedComponentsConfigHelper()
        {
        }

        /// <summary>
        /// Gets the one instance.
        /// </summary>
        public static SelectedComponentsConfigHelper Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gives the name of the property the display page edits as the component's fill, or
        /// null when none is configured.
        /// </summary>
        public string GetComponentDisplayFillPropertyName(object component)
        {
            NameValueCollection section = ConfigurationManager.GetSection(DisplayFillSectionName) as NameValueCollection;
            if (section == null || component == null)
            {
                return null;
            }

            return section[component.GetType().FullName] ?? section[component.GetType().Name];
        }
    }
}
