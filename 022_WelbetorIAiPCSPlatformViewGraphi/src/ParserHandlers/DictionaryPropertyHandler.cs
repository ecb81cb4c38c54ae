/*
 * Maps properties whose declared type implements IDictionary. Each DictionaryEntry becomes a
 * surrogate child object holding two property mappings, the key first and then the value. Strings
 * and primitive keys or values are stored as text. Any other key or value is parsed recursively
 * into a nested object through the context delegate. For dictionaries with no generic type in
 * their base chain, each entry also records the runtime key and value types.
 */
using System;
using System.Collections;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions;
using System.Windows.Markup.Primitives;
using System.Windows.Markup;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ParserHandlers
{
	class DictionaryPropertyHandler : AbstractPropertyHandler
	{
		public DictionaryPropertyHandler(IPropertyHandler handler) : base(handler) { }

		protected override Boolean CanProcess(MarkupObject markupObject, MarkupProperty property)
		{
            // The declared type decides here, not the runtime value. Any property typed as a
            // dictionary is accepted even when its value is null.
            return (typeof(IDictionary).IsAssignableFrom(property.PropertyType));
		}

        protected override void InternalProcessProperty(MarkupObject markupObject, ParserContext context, MarkupProperty prop, 
            ObjectMapping objectMapping)
        {
            var propertyMapping = objectMapping.CreateProperty();
            AbstractPropertyHandler.ProcessAttached(propertyMapping, prop);

            propertyMapping.IsPrimitive = false;
            propertyMapping.Classification = Classification.DICTIONARY;
            propertyMapping.EnumTypeString = String.Empty;
            propertyMapping.IsComposite = true;
            propertyMapping.IsKey = prop.IsKey;            
            propertyMapping.IsNan = false;
            propertyMapping.IsNegativeInfinity = false;
            Object propertyValue = GetPropertyValue(markupObject, prop);
            propertyMapping.IsNull = ((propertyValue == null) || (propertyValue is NullExtension));
            propertyMapping.IsPositiveInfinity = false;
            propertyMapping.IsPrimitive = false;
            propertyMapping.IsSurrogate = false;
            propertyMapping.IsValue = false;
            propertyMapping.Value = String.Empty;
            SetConcretePropertyType(propertyMapping, prop);

            IDictionary value = null;

            if ((propertyValue != null) && ((value = propertyValue as IDictionary) != null))
            {
                // This is true when no generic type is found in the dictionary's base class chain.
                // For example, Hashtable gives true, so runtime types are written per entry.
                // Dictionary<string,int> gives false, because its generic arguments already fix
                // the types.
                var areKeyValuePropertyTypesDefined = GetArguments(value.GetType()) == null;

                foreach (DictionaryEntry entry in value)
                {                    
                    var child = propertyMapping.CreateChild();
                    // The entry object is a surrogate. It has no real type of its own and only
                    // pairs the key and value mappings.
                    child.IsSurrogate = true;

                    //key mapping
                    var keyProperty = child.CreateProperty();

                    //value mapping
                    var valueProperty = child.CreateProperty();                    

                    // IsKey and IsValue mark the two roles so the reader can tell the key mapping
                    // from the value mapping.
                    keyProperty.IsKey = true;
                    keyProperty.IsValue = false;
                    keyProperty.IsSurrogate = true;

                    valueProperty.IsValue = true;
                    valueProperty.IsKey = false;                    
                    valueProperty.IsSurrogate = false;

                    Type keyType = entry.Key.GetType();
                    Type valueType = null;

                    // A null or NullExtension value is marked null and keeps no type. Its
                    // ConcretePropertyType then becomes an empty string below.
                    if ((entry.Value == null) || (entry.Value is NullExtension))
                    {
                        valueProperty.IsNull = true;
                    }
                    else
                    {
                        valueType = entry.Value.GetType();
                        valueProperty.Classification = GetClassifcation(entry.Value);

                        // Only CLR primitive types and strings are stored as ToString text. Other
                        // values, including decimal, are parsed into a nested child object.
                        if (valueType.IsPrimitive || valueType == typeof(String))
                        {
                            valueProperty.Value = entry.Value.ToString();
                            valueProperty.IsPrimitive = true;
                        }
                        else
                        {
                            var newChildMapping = valueProperty.CreateChild();
                            context.InternalParseMarkup(context, newChildMapping, 
                                MarkupWriter.GetMarkupObjectFor(entry.Value));
                            valueProperty.Children.Add(newChildMapping);
                            valueProperty.IsPrimitive = false;
                            valueProperty.IsComposite = true;
                        }
                    }                    

                    // Keys are classified the same way as values. A key is never null here, since
                    // its type was taken with GetType above.
                    keyProperty.Classification = GetClassifcation(entry.Key);

                    if (keyType.IsPrimitive || keyType == typeof(String))
                    {
                        keyProperty.Value = entry.Key.ToString();
                        keyProperty.IsPrimitive = true;
                    }
                    else
                    {
                        var newChildMapping = keyProperty.CreateChild();
                        context.InternalParseMarkup(context, newChildMapping, MarkupWriter.GetMarkupObjectFor(entry.Key));
                        keyProperty.Children.Add(newChildMapping);
                        keyProperty.IsPrimitive = false;
                        keyProperty.IsComposite = true;
                    }

                    // Concrete types are only needed when the dictionary's type does not already
                    // fix them.
                    if (areKeyValuePropertyTypesDefined == true)
                    {
                        keyProperty.ConcretePropertyType = keyType.AssemblyQualifiedName;
                        valueProperty.ConcretePropertyType = (valueType != null) ? valueType.AssemblyQualifiedName : String.Empty;
                    }

                    // The key is added before the value, and the entry child is attached after
                    // both.
                    child.Properties.Add(keyProperty);
                    child.Properties.Add(valueProperty);
                    propertyMapping.Children.Add(child);
                }
            }            
            objectMapping.Properties.Add(propertyMapping);            
        }

        /// <summary>
        /// Walks up the base class chain from the given type to the first generic type and returns
        /// that type's generic arguments. It returns null when the walk reaches Object without
        /// finding one.
        /// </summary>
        private static Type[] GetArguments(Type type)
        {
            Type[] args = null;

            Type baseType = type;

            while (baseType != typeof(Object))
            {
                if (baseType.IsGenericType)
                {
                    break;
                }
                baseType = baseType.BaseType;
            }
            if (baseType != typeof(Object))
            {
                args = baseType.GetGenericArguments();
            }
            return args;
        }

        /// <summary>
        /// The checks run in the order shown, and the first match decides. An object matching none
        /// of them is DEFAULT.
        /// </summary>
        private static Classification GetClassifcation(Object obj)
        {
            Classification classification = Classification.DEFAULT;

            if (obj is Enum)
            {
                classification = Classification.ENUM;
            }
            else if (obj is IList)
            {
                classification = Classification.LIST;
            }
            else if (obj is IDictionary)
            {
                classification = Classification.DICTIONARY;
            }
            else if (obj.GetType().IsArray)
            {
                classification = Classification.ARRAY;
            }
            else if (obj is UIElementCollection)
            {
                classification = Classification.UIELEMENTCOLLECTION;
            }
            return classification;
        }
    }
}
