/*
 * Maps object-valued properties to a DEFAULT-classified mapping with one child object, parsed
 * recursively through the context delegate. A NullExtension value gives a null mapping with no
 * child. An ArrayExtension value is first turned into a typed array and then parsed. Properties
 * declared as IEnumerable are rejected with a ParserException.
 */
using System.Collections;
using System.Windows.Markup.Primitives;
using System.Windows.Markup;
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ParserHandlers
{
	class CompositePropertyHandler : AbstractPropertyHandler
	{
        public CompositePropertyHandler(IPropertyHandler handler) : base(handler) { }
        
        protected override Boolean CanProcess(MarkupObject markupObject, MarkupProperty property)
        {
            // && binds tighter than ||, so any property declared as object is accepted whatever
            // its value. The list, dictionary, array, enum and ArrayExtension exclusions apply
            // only to the IsComposite case.
            return ((property.PropertyType == typeof(object)) || (property.IsComposite)
                        && !(property.Value is IList)
                        && !(property.Value is IDictionary)
                        && !(property.PropertyType.IsArray)
                        && !(property.Value is Enum)
                        && !(property.Value is ArrayExtension));
        }

        protected override void InternalProcessProperty(MarkupObject markupObject, ParserContext context, 
            MarkupProperty property, ObjectMapping objectMapping)
        {
            var propertyMapping = objectMapping.CreateProperty();
            AbstractPropertyHandler.ProcessAttached(propertyMapping, property);
            Object value = GetPropertyValue(markupObject, property);
            
            propertyMapping.Classification = Classification.DEFAULT;
            propertyMapping.IsComposite = true;
            propertyMapping.IsKey = property.IsKey;
            propertyMapping.IsNan = false;
            propertyMapping.IsNegativeInfinity = false;
            propertyMapping.IsPositiveInfinity = false;
            propertyMapping.IsPrimitive = false;
            propertyMapping.IsSurrogate = false;
            propertyMapping.IsValue = false;
            propertyMapping.ConcretePropertyType = String.Empty;
            
            // An explicit null markup value gives a null mapping with empty strings and no child
            // object.
            if (value is NullExtension)
            {
                propertyMapping.IsNull = true;
                propertyMapping.Value = String.Empty;
                propertyMapping.EnumTypeString = String.Empty;
            }
            else
            {
                var obj = propertyMapping.CreateChild();
                MarkupObject newMarkupObject = null;
                ArrayExtension extension = value as ArrayExtension;

                // The extension is converted to a real array so MarkupWriter describes the array
                // itself instead of the extension.
                if (extension != null)
                {
                    newMarkupObject = MarkupWriter.GetMarkupObjectFor(
                        Convert(extension));
                }
                else
                {
                    // Properties declared as IEnumerable are refused before recursion. The thrown
                    // message names the owning class.
                    if (property.PropertyType == typeof(IEnumerable))
                    {
                        string message = String.Format("Class name: {0}\n" +
                            "Parser cannot handle IEnumerable property type as it will throw StackOverflowException",
                            markupObject.ObjectType.AssemblyQualifiedName);
                        throw new ParserException(message); 
                    }
                    newMarkupObject = MarkupWriter.GetMarkupObjectFor(value);
                }

                // The single child object is filled by the recursive parse before it is attached.
                context.InternalParseMarkup(context, obj, newMarkupObject);
                propertyMapping.Children.Add(obj);
            }            
            objectMapping.Properties.Add(propertyMapping);
        }

        /// <summary>
        /// Builds an array of the extension's element type, copying the items in order. For
        /// example, Type int with three items gives an int[3] filled at indexes 0 to 2.
        /// </summary>
        private static object Convert(ArrayExtension ext)
        {
            var myarray = Array.CreateInstance(ext.Type, ext.Items.Count);
            int n = 0;
            foreach (object item in ext.Items)
            {
                myarray.SetValue(item, n++);
            }
            return myarray;
        }
    } 
}
