#region Using Directives

using System;
using System.ComponentModel;

using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.TypeEditor;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.TypeDescriptor
{
    /// <summary>
    /// Overrides the type editor assignment for the CommandSource class.
    /// </summary>
    public class CommandSourceTypeDescriptor : CustomTypeDescriptor
    {
        #region Fields

        private const string CommandParameterPropertyName = "CommandParameter";
        /// <summary>
        /// Created on the first GetProperties call and reused afterwards. Later calls with a
        /// different attribute filter still get this first wrapper.
        /// </summary>
        private CommandPropertyDescriptor descriptor;
        #endregion

        #region Constructors

        public CommandSourceTypeDescriptor(ICustomTypeDescriptor descriptor)
            : base(descriptor)
        {
        }

        #endregion

        #region CustomTypeDescriptor

        /// <summary>
        /// For the property collection, override the CommandParameter with a custom type editor.
        /// Note that there can be multiple of the same property, so restrict for FunctionLink 
        /// support only in the CommandParameter case.
        /// </summary>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetProperties()
        {
            // A null filter returns all properties.
            return this.GetProperties(null);
        }

        /// <summary>
        /// For the property collection, override the CommandParameter with a custom type editor.
        /// Note that there can be multiple of the same property, so restrict for FunctionLink 
        /// support only in the CommandParameter case.
        /// </summary>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // A new collection is built so the base collection is not modified.
            PropertyDescriptorCollection col = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor pd in base.GetProperties(attributes))
            {
                // Matched by name only. Only CommandParameter gets the function-link editor; every
                // other property passes through unchanged.
                if (pd.Name == CommandParameterPropertyName)
                {
                    if (descriptor == null)
                    {
                        descriptor = new CommandPropertyDescriptor(pd, null, string.Empty, new FunctionLinkTypeEditor());
                    }
                    col.Add(descriptor);
                }
                else
                {
                    col.Add(pd);
                }
            }
            return col;
        }

        #endregion
    }
}
