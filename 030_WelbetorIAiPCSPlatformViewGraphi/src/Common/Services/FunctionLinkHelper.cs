using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Attributes;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services
{
    /// <summary>
    /// Helpers of function links: the command source paths of containers, and generic names in
    /// function strings.
    /// </summary>
    public static class FunctionLinkHelper
    {
        public static void CheckNotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        /// <summary>
        /// The CommandSourcePathAttribute of the component's class; null when it has none.
        /// </summary>
        public static CommandSourcePathAttribute GetCommandSourcePathAttribute(object component)
        {
            if (component == null)
            {
                return null;
            }

            return (CommandSourcePathAttribute)Attribute.GetCustomAttribute(component.GetType(), typeof(CommandSourcePathAttribute), true);
        }

        /// <summary>
        /// The position of a command source in its container; -1 when it has none.
        /// </summary>
        public static int GetCommandSourcePositionValue(object commandSource, string positionPropertyPath)
        {
            object value = GetValue(commandSource, positionPropertyPath);
            return value == null ? -1 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// How many command sources the container can hold; 0 when it does not tell.
        /// </summary>
        public static int GetCommandSourceMaxSizeValue(object container)
        {
            CommandSourcePathAttribute attribute = GetCommandSourcePathAttribute(container);
            object value = attribute == null ? null : GetValue(container, attribute.MaxSizePropertyPath);
            return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The label of a command source; empty when it has none.
        /// </summary>
        public static string GetCommandSourceLabelValue(object commandSource, string labelPropertyPath)
        {
            object value = GetValue(commandSource, labelPropertyPath);
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// The type of the container's property that holds its command sources.
        /// </summary>
        public static Type GetCommandSourcePropertyPathType(object container, string propertyPath)
        {
            PropertyDescriptor descriptor = Find(container, propertyPath);
            return descriptor == null ? null : descriptor.PropertyType;
        }

        /// <summary>
        /// The index of an element in the collection the container's property holds; -1 when it is
        /// not there.
        /// </summary>
        public static int GetElementIndexInCollection(object container, string propertyPath, object element)
        {
            IEnumerable collection = GetValue(container, propertyPath) as IEnumerable;
            if (collection != null)
            {
                int index = 0;
                foreach (object item in collection)
                {
                    if (ReferenceEquals(item, element))
                    {
                        return index;
                    }

                    index++;
                }
            }

            return -1;
        }

        /// <summary>
        /// Replaces the generic names of a function string by their resolved values, a longer
        /// name before a name that is its prefix.
        /// </summary>
        public static string ResolveGenericNames(string text, Dictionary<string, string> resolvedGenericNames)
        {
            return new OverviewTagHelper().ReplaceGNView(text, resolvedGenericNames);
        }

        private static PropertyDescriptor Find(object component, string propertyPath)
        {
            if (component == null || string.IsNullOrEmpty(propertyPath))
            {
                return null;
            }

            return TypeDescriptor.GetProperties(component).Find(propertyPath, false);
        }

        private static object GetValue(object component, string propertyPath)
        {
            PropertyDescriptor descriptor = Find(component, propertyPath);
            return descriptor == null ? null : descriptor.GetValue(component);
        }
    }
}
