/*
 * Records a property whose value is a UIElementCollection as a PropertyMapping classified
 * UIELEMENTCOLLECTION, with every child element parsed into a nested ObjectMapping. CanProcess
 * accepts the property only when reading its value gives a UIElementCollection.
 * InternalProcessProperty then sets the flags and concrete type and hands each child to the parser
 * context's recursive InternalParseMarkup.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Markup.Primitives;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ParserHandlers
{
    internal class UIElementCollectionPropertyHandler : AbstractPropertyHandler
    {
        public UIElementCollectionPropertyHandler(IPropertyHandler handler) : base(handler)
        {
        }

        protected override bool CanProcess (MarkupObject markupObject, MarkupProperty property)
        {
            bool retVal = false;
            // Any exception while reading Value counts as a non-match, so this handler declines
            // instead of failing.
            try
            {
                retVal = property.Value is UIElementCollection;
            }
            catch(Exception)
            {
                // just ignore, since this property is not our's to process
            }
            return retVal;

        }

        protected override void InternalProcessProperty (MarkupObject markupObject,
                                                         ParserContext context,
                                                         MarkupProperty property,
                                                         ObjectMapping objectMapping)
        {
            // If the value is null or not a UIElementCollection, IsNull is set and no children are
            // recorded.
            UIElementCollection children = property.Value as UIElementCollection;
            PropertyMapping propertyMapping = objectMapping.CreateProperty();
            
            ProcessAttached(propertyMapping, property);            
            propertyMapping.IsSurrogate = false;            
            propertyMapping.IsComposite = property.IsComposite;
            propertyMapping.IsKey = property.IsKey;
            propertyMapping.IsValue = false;
            propertyMapping.IsNegativeInfinity = false;
            propertyMapping.IsNull = children == null;
            propertyMapping.IsNan = false;
            propertyMapping.IsPositiveInfinity = false;
            propertyMapping.IsPrimitive = false;
            propertyMapping.EnumTypeString = string.Empty;
            propertyMapping.Classification = Classification.UIELEMENTCOLLECTION;

            SetConcretePropertyType(propertyMapping, property);

            if(children != null)
            {
                // Children are taken from the markup view in property.Items, not from the
                // collection itself.
                foreach (MarkupObject child in property.Items)
                {
                    ObjectMapping item = propertyMapping.CreateChild();
                    context.InternalParseMarkup(context, item, child);
                    propertyMapping.Children.Add(item);
                }
            }

            // The property is added to its owner only after all of its children are parsed.
            objectMapping.Properties.Add(propertyMapping);
        }
    }
}
