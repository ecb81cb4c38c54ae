/*
 * Checks that the default canvas of a new graphic file names only layer types and members that
 * exist in the module's core assembly. It parses the canvas XML and walks every element in the
 * layer namespace. Each one is resolved by reflection, and the test fails on the first name the
 * assembly lacks.
 */
using System;
using System.Reflection;
using System.Xml;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using Xunit;

namespace Welbetor.Tests.ModuleCore
{
    public class DefaultCanvasLayersTests
    {
        private const string LayerNamespace =
            "clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Core";

        // The XAML loader resolves every layer element and attribute of a new graphic file's canvas
        // against this part: types by element name, properties (or the attached property's Set
        // method) by member name, and LayerType values by enum name.
        [Fact]
        public void EveryLayerNameOfTheDefaultCanvasIsHeld()
        {
            Assembly core = typeof(CanvasLayers).Assembly;
            // The assembly half of LayerNamespace must match the assembly that holds CanvasLayers.
            // Otherwise the loader would look for these types in a different assembly.
            Assert.Equal("Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Core", core.GetName().Name);

            XmlDocument canvas = new XmlDocument();
            canvas.LoadXml(FileSystemHelper.GetDefaultCanvas());
            XmlNodeList elements = canvas.GetElementsByTagName("*", LayerNamespace);
            Assert.NotEmpty(elements);
            foreach (XmlElement element in elements)
            {
                // A dotted local name such as "Type.Member" is a property element, so names[0] is
                // the type and names[1] the member. An undotted name gives a single entry.
                string[] names = element.LocalName.Split('.');
                // Passing true makes GetType throw when the type is missing, and that exception
                // fails the test.
                Type type = core.GetType("Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer." + names[0], true);
                if (names.Length == 2)
                {
                    Assert.True(type.GetProperty(names[1]) != null || type.GetMethod("Set" + names[1]) != null, element.LocalName);
                    continue;
                }
                foreach (XmlAttribute attribute in element.Attributes)
                {
                    PropertyInfo property = type.GetProperty(attribute.LocalName);
                    // The && stops on a null property, so this assertion fails before PropertyType
                    // below could be read on null.
                    Assert.True(property != null && property.CanWrite, type.Name + "." + attribute.LocalName);
                    if (property.PropertyType.IsEnum)
                    {
                        Assert.True(Enum.IsDefined(property.PropertyType, attribute.Value), attribute.Value);
                    }
                }
            }
        }
    }
}
