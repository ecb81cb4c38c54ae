using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Markup.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ParserHandlers
{
    /// <summary>
    /// ListPropertyHandler deals with markup property that are IList collection
    /// </summary>
    internal class ListPropertyHandler : AbstractPropertyHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListPropertyHandler"/> class.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public ListPropertyHandler(IPropertyHandler handler)
            : base(handler)
        {
        }

        /// <summary>
        /// Determines whether this instance [can process] the specified business object.
        /// </summary>
        /// <param name="markupObject">The business object.</param>
        /// <param name="property">The property.</param>
        /// <returns>
        ///   <c>true</c> if this instance can process the specified X object; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanProcess(MarkupObject markupObject, MarkupProperty property)
        {
            bool retVal = false;

            try
            {
                // A NullExtension value only says the property holds null, so the declared type
                // decides; Array types are left for a later handler even though Array implements
                // IList.
                retVal = property.Value is NullExtension ? 
                        (typeof(IList).IsAssignableFrom(property.PropertyType) && !(property.PropertyType.IsSubclassOf(typeof(Array)))) // Array is handled by later handler
                        : property.Value is IList;
            }
            catch (NullReferenceException)
            {
                // Reading property.Value can throw NullReferenceException for some markup
                // properties, so the value is fetched another way and tested directly.
                object value = GetPropertyValue(markupObject, property);
                retVal = value is IList;
            }

            return retVal;
        }

        /// <summary>
        /// Internals the process property.
        /// </summary>
        /// <param name="markupObject">The markup object.</param>
        /// <param name="context">The context.</param>
        /// <param name="property">The property.</param>
        /// <param name="objectMapping">The object mapping.</param>
        protected override void InternalProcessProperty(MarkupObject markupObject, ParserContext context, MarkupProperty property, ObjectMapping objectMapping)
        {
            // The mapping is created first and filled afterwards; it joins the parent's Properties
            // only at the end, after all children are parsed.
            PropertyMapping propertyMapping = objectMapping.CreateProperty();
            ProcessAttached(propertyMapping, property);

            propertyMapping.Classification = Classification.LIST;
            propertyMapping.IsComposite = true;
            propertyMapping.IsNan = false;
            object propertyValue;
            try
            {
                propertyValue = property.Value;
            }
            catch (NullReferenceException)
            {
                // Same fallback as in CanProcess when reading property.Value throws.
                propertyValue = GetPropertyValue(markupObject, property);
            }

            // A NullExtension counts as null, the same as a real null, so both write the ISNULL
            // flag and no children.
            propertyMapping.IsNull = propertyValue == null || propertyValue is NullExtension;
            propertyMapping.IsPositiveInfinity = false;
            propertyMapping.IsNegativeInfinity = false;
            propertyMapping.IsValue = false;
            propertyMapping.IsSurrogate = false;
            propertyMapping.IsKey = property.IsKey;
            propertyMapping.IsValue = false;
            propertyMapping.EnumTypeString = string.Empty;
            propertyMapping.IsPrimitive = false;
            propertyMapping.Value = string.Empty;
            SetConcretePropertyType(propertyMapping, property);

            IList list = null;
            // Only a real IList yields children; a null or NullExtension value writes an empty
            // LIST entry with IsNull set.
            if (propertyValue != null && (list = propertyValue as IList) != null)
            {
                foreach (object value in list)
                {
                    // Convert Value to item value objects
                    ObjectMapping item = propertyMapping.CreateChild();

                    // Each item is wrapped as a MarkupObject and parsed recursively, so an item
                    // can be a primitive or a full object tree.
                    MarkupObject listValue = MarkupWriter.GetMarkupObjectFor(value);
                    //Call PersistentContext recursive : primitive or complex value
                    context.InternalParseMarkup(context, item, listValue);
                    propertyMapping.Children.Add(item);
                }
            }

            objectMapping.Properties.Add(propertyMapping);
        }
    }
}
