/*
 * Wraps an existing property descriptor so a property grid can show a different editor, converter
 * or display name while values are still read and written through the original. Each replaceable
 * piece falls back to the wrapped descriptor when its replacement is null or empty. Value access,
 * type information and serialization checks are forwarded unchanged. CommandSourceTypeDescriptor
 * uses it to attach FunctionLinkTypeEditor to the CommandParameter property.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing.Design;

using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.TypeDescriptor
{
    /// <summary>
    /// Wraps a base property descriptor so the type editor can be overridden
    /// </summary>
    public class CommandPropertyDescriptor : PropertyDescriptor
    {
        #region Fields

        PropertyDescriptor baseDescriptor;
        UITypeEditor typeEditor;
        string displayName = string.Empty;
        TypeConverter converter;

        #endregion

        #region Constructors

        /// <summary>
        /// The shorter constructors chain to the five-argument one, passing null or empty
        /// replacements, which means no override.
        /// </summary>
        public CommandPropertyDescriptor(PropertyDescriptor baseDescriptor) :
            this(baseDescriptor, null, string.Empty, null, null)
        {
        }

        public CommandPropertyDescriptor(PropertyDescriptor baseDescriptor, Attribute[] attrs) :
            this(baseDescriptor, attrs, string.Empty, null, null)
        {
        }

        public CommandPropertyDescriptor(PropertyDescriptor baseDescriptor, Attribute[] attrs, string displayName) :
            this(baseDescriptor, attrs, displayName, null, null)
        {
        }

        public CommandPropertyDescriptor(PropertyDescriptor baseDescriptor, Attribute[] attrs, string displayName, UITypeEditor typeEditor) :
            this(baseDescriptor, attrs, displayName, typeEditor, null)
        {
        }

        /// <summary>
        /// The base constructor copies the wrapped descriptor's name and attributes, merged with
        /// attrs when given.
        /// </summary>
        public CommandPropertyDescriptor(PropertyDescriptor baseDescriptor, Attribute[] attrs, string displayName, UITypeEditor typeEditor, TypeConverter converter) :
            base(baseDescriptor, attrs)
        {
            this.baseDescriptor = baseDescriptor;
            this.displayName = displayName;
            this.typeEditor = typeEditor;
            this.converter = converter;
        }

        #endregion

        #region PropertyDescriptor

        public override TypeConverter Converter
        {
            get
            {
                TypeConverter converter = null;

                if (this.converter != null)
                {
                    converter = this.converter;
                }

                else
                {
                    converter = base.Converter;
                }

                return converter;
            }
        }


        /// <summary>
        /// Null and empty both mean no override, so an empty string cannot be set as the display
        /// name.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                if(string.IsNullOrEmpty(displayName))
                {
                    return baseDescriptor.DisplayName;
                }

                return displayName;
            }
        }


        /// <summary>
        /// The replacement editor is returned for any requested editor base type. Without one, the
        /// request goes to the wrapped descriptor.
        /// </summary>
        public override object GetEditor(Type editorBaseType)
        {
            object result = null;

            if (typeEditor != null)
            {
                result = typeEditor;
            }
            else
            {
                result = baseDescriptor.GetEditor(editorBaseType);
            }
            
            return result;
        }

        /// <summary>
        /// The property grid never offers a reset for this property, even though ResetValue below
        /// still forwards to the wrapped descriptor.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return baseDescriptor.ComponentType; }
        }

        public override object GetValue(object component)
        {
            return baseDescriptor.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get { return baseDescriptor.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return baseDescriptor.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            baseDescriptor.ResetValue(component);
        }

        /// <summary>
        /// Failures from the wrapped setter are written to the trace log and not rethrown, so a
        /// caller such as the property grid gets no exception.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            try
            {
                baseDescriptor.SetValue(component, value);
            }
            catch (Exception ex)
            {
                Logger.Instance.Trace(string.Format("Failed to set value for component using CommandPropertyDescriptor.SetValue(). Exception message is: {0}.", ex.Message));
            }
        }

        public override bool ShouldSerializeValue(object component)
        {
            return baseDescriptor.ShouldSerializeValue(component);
        }

        #endregion
    }
}
