/*
 * Maps array-valued properties to surrogate ARRAY property mappings. Each item of an
 * ArrayExtension value becomes a child object, parsed recursively through the context delegate.
 * The property is accepted when its declared type is an array or its value is an ArrayExtension.
 * If reading the value throws, the runtime type of the value read through the descriptor decides
 * instead.
 */
using System.Windows.Markup.Primitives;
using System.Windows;
using System.Windows.Markup;
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ParserHandlers
{
	class ArrayPropertyHandler : AbstractPropertyHandler
	{
		public ArrayPropertyHandler(IPropertyHandler handler) : base(handler) { }

		protected override bool CanProcess(MarkupObject markupObject, MarkupProperty property)
		{
            bool bRet = false;

            try
            {
                // Reading property.Value can throw. In that case the fallback below checks the
                // value read through the property descriptor.
                bRet = property.PropertyType.IsArray || property.Value is ArrayExtension;
            }
            catch (Exception e)
            {
                Object safeValue = GetPropertyValue(markupObject, property);
                bRet = safeValue != null && safeValue.GetType().IsArray;
            }

            return bRet;
		}

		protected override void InternalProcessProperty(MarkupObject markupObject, ParserContext context, 
            MarkupProperty property, ObjectMapping objectMapping)
		{            
            var propertyMapping = objectMapping.CreateProperty();
            AbstractPropertyHandler.ProcessAttached(propertyMapping, property);

            // An array has no string value of its own. It is marked surrogate and composite, and
            // its content is carried in Children.
            propertyMapping.IsSurrogate = true;
            propertyMapping.Classification = Classification.ARRAY;
            propertyMapping.IsValue = false;
            propertyMapping.IsPrimitive = false;
            propertyMapping.IsNan = false;
            Object value;
            try
            {
                value = property.Value;
            }
            catch (Exception)
            {
                value = GetPropertyValue(markupObject, property);
            }
            propertyMapping.IsNull = ((value == null) || (value is NullExtension));
            propertyMapping.IsPositiveInfinity = false;
            propertyMapping.IsNegativeInfinity = false;
            propertyMapping.EnumTypeString = String.Empty;
            propertyMapping.IsComposite = true;
            propertyMapping.IsKey = property.IsKey;
            propertyMapping.Value = String.Empty;

            SetConcretePropertyType(propertyMapping, property);

            ArrayExtension extension = null;

            // Only an ArrayExtension value produces children, one per item in Items order. Any
            // other value leaves the mapping without children.
            if((value != null) && ((extension = value as ArrayExtension) != null))
            {
                foreach (var obj in extension.Items)
                {
                    var child = propertyMapping.CreateChild();
                    var markup = MarkupWriter.GetMarkupObjectFor(obj);
                    // Each item is parsed into its own child object mapping through the parser's
                    // recursion delegate.
                    context.InternalParseMarkup(context, child, markup);
                    propertyMapping.Children.Add(child);
                }
            }
            else 
            {
                if (extension == null && value is NullExtension)
                {
                    propertyMapping.IsNull = true;
                }                
            }            
                            
            objectMapping.Properties.Add(propertyMapping);            
		}
	}
}
