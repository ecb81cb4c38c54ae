using System;
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// This class provides a way how to associate custom EditPoints with a particular component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class EditPointAttribute : Attribute
    {
        private Type editPointStrategy;

        /// <summary>
        /// The strategy type is only stored; nothing here checks what it implements.
        /// </summary>
        public EditPointAttribute(Type editPointStrategy)
        {
            this.editPointStrategy = editPointStrategy;
        }

        public Type Strategy
        {
            get { return editPointStrategy; }
        }
    }
}
