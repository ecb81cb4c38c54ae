/*
 * Converts a live object into a PersistentObject tree using the WPF markup object model.
 * ParseObject wraps the instance in a MarkupObject and fills the root ObjectMapping. Each markup
 * property goes through the ParserChainManager handler chain. Handlers recurse into nested objects
 * through the ParseMarkupObject delegate held by a ParserContext. After all properties are
 * processed, the object's own type id and classification are recorded.
 */
using System;
using System.Windows.Markup;
using System.Windows.Markup.Primitives;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    public class Parser
    {
        public PersistentObject ParseObject(Object instance)
        {
            if (instance == null)
            {
                // A null root object is rejected up front, because MarkupWriter needs an instance.
                throw new NullObjectException();
            }
            // The context exists only for this call. Disposing it clears the recursion delegate
            // once the tree is complete.
            using (ParserContext context = new ParserContext(this))
            {
                var persistentObject = new PersistentObject();
                var markupObject = MarkupWriter.GetMarkupObjectFor(instance);
                ParseMarkupObject(context, persistentObject.CreateRootObject(), markupObject);
                return persistentObject;
            }
        }        

        internal static void UpdateObjectMappingFromMarkup(ObjectMapping objMapping, MarkupObject markupObject) 
        { 
            // The known type lookup result is narrowed to UInt16, the width of ObjectTypeId. Types
            // that are not known are stored by assembly-qualified name, and setting CustomTypeName
            // registers that name with the mediator.
            UInt16 knownTypeId = (UInt16)TypeManager.GetKnownType(markupObject.ObjectType);
            if (TypeManager.IsKnownType(knownTypeId))
            {
                objMapping.ObjectTypeId = knownTypeId;
            }
            else
            {
                objMapping.CustomTypeName = markupObject.ObjectType.AssemblyQualifiedName;
            }
            objMapping.IsSurrogate = false;

            // This relies on the property loop having already added at least one mapping, since it
            // writes to the first property.
            if (markupObject.Instance is Enum)
            {
                objMapping.Properties[0].Classification = Classification.ENUM;
            }
            else if (markupObject.Instance.GetType().IsArray)
            {
                objMapping.Properties[0].Classification = Classification.ARRAY;
            }
        }

        internal void ParseMarkupObject(ParserContext context, ObjectMapping objMapping, MarkupObject markupObject)
        {
            foreach (MarkupProperty property in markupObject.Properties)
            {
                ParserChainManager.GetInstance().ProcessProperty(markupObject, context, property, objMapping);
            }
            // This runs after the properties so that Properties[0] already exists when an enum or
            // array instance is reclassified.
            UpdateObjectMappingFromMarkup(objMapping, markupObject);            
        }
    }
}
