/*
 * Base for the parser's chain-of-responsibility handlers. ProcessProperty asks the subclass's
 * CanProcess and either handles the property or forwards it to the next handler. It also provides
 * shared helpers. These read a property value with a fallback, detect NaN and infinities, copy
 * attached-property naming, and record the runtime type of values held by abstract property types.
 */
using System;
using System.Windows.Markup.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ParserHandlers
{
    abstract class AbstractPropertyHandler : IPropertyHandler
    {
        private IPropertyHandler nextHandler;
        protected abstract Boolean CanProcess(MarkupObject markupObject, MarkupProperty property);
        protected abstract void InternalProcessProperty(MarkupObject markupObject, ParserContext context, MarkupProperty property, ObjectMapping objectMapping);

        public AbstractPropertyHandler(IPropertyHandler nextHandler)
        {
            this.nextHandler = nextHandler;
        }
        
        /// <summary>
        /// Exactly one handler processes a given property: the first one in the chain whose
        /// CanProcess returns true.
        /// </summary>
        public void ProcessProperty(MarkupObject markupObject, ParserContext context, MarkupProperty property, ObjectMapping objectMapping)
        {
            if (CanProcess(markupObject, property))
            {
                InternalProcessProperty(markupObject, context, property, objectMapping);
            }
            else
            {
                SendRequest(markupObject, context, property, objectMapping);
            }
        }

        /// <summary>
        /// Both Double and Single are checked, because a boxed float is not a Double. Null and
        /// other types give false.
        /// </summary>
        protected static Boolean IsValueNAN(Object value)
        {
            return (   (value != null)
                    && ((value is Double && Double.IsNaN((Double)value) 
                        || (value is Single && Single.IsNaN((Single)value))))
                    );
        }

        protected static Boolean IsValueNegativeInfinity(Object value)
        {
            return (   (value != null)
                    && ((value is Double && Double.IsNegativeInfinity((Double)value)) 
                        || (value is Single && Single.IsNegativeInfinity((Single)value))));
        }        

        protected static Boolean IsValuePositiveInfinity(object value)
        {
            return (   (value != null) 
                    && (value is Double && Double.IsPositiveInfinity((Double)value) 
                        || (value is Single && Single.IsPositiveInfinity((Single)value))));
        }

        /// <summary>
        /// For an attached property, the dependency property's name and its owner's
        /// assembly-qualified type name are stored, so the reader can find the owner. Plain
        /// properties clear that type string.
        /// </summary>
        protected static void ProcessAttached(PropertyMapping property, MarkupProperty markupProperty)
        {
            if (markupProperty.IsAttached)
            {
                property.IsAttached = true;
                property.AttachedPropertyTypeString = markupProperty.DependencyProperty.OwnerType.AssemblyQualifiedName;
                property.PropertyName = markupProperty.DependencyProperty.Name;
            }
            else
            {                
                property.PropertyName = markupProperty.Name;
                property.IsAttached = false;
                property.AttachedPropertyTypeString = String.Empty;
            }   
        }                

        /// <summary>
        /// The last handler has a null next handler, so a property no handler accepts is skipped
        /// without adding a mapping.
        /// </summary>
        public void SendRequest(MarkupObject markupObject, ParserContext context, MarkupProperty property, ObjectMapping objectMapping)
        {
            if (nextHandler != null)
            {
                nextHandler.ProcessProperty(markupObject, context, property, objectMapping);
            }
        }

        /// <summary>
        /// If reading MarkupProperty.Value throws, the value is read straight from the instance
        /// through the property descriptor.
        /// </summary>
        protected static object GetPropertyValue(MarkupObject markupObject, MarkupProperty property)
        {
            Object safeValue = null;

            try
            {   
                safeValue = property.Value;
            }
            catch (Exception e)
            {
                safeValue = property.PropertyDescriptor.GetValue(markupObject.Instance);
            }
            return safeValue;
        }

        /// <summary>
        /// Callers set propertyMapping.Value before this, and an empty string counts as non-null.
        /// The runtime type of the value is recorded only when the declared type is abstract, so
        /// the reader knows what to instantiate.
        /// </summary>
        protected static void SetConcretePropertyType(PropertyMapping propertyMapping, MarkupProperty property)
        {
            if (property.PropertyType.IsAbstract && propertyMapping.Value != null)
            {
                propertyMapping.ConcretePropertyType = property.Value.GetType().AssemblyQualifiedName;
            }
            else
            {
                propertyMapping.ConcretePropertyType = String.Empty;
            }
        }
    }
}
