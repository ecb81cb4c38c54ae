/*
 * Chooses whether a supported-components list excludes or permits the listed entries.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.SupportedComponentsConfiguration
{
    public enum SupportedComponentListType
    {
        Blacklist,
        Whitelist
    }
}
