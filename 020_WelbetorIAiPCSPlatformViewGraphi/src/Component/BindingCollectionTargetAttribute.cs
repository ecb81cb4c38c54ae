using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// Marks a collection property whose items (of ContentType) data links may target; UID names
    /// the item property that identifies an item.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class BindingCollectionTargetAttribute : Attribute
    {
        public BindingCollectionTargetAttribute(Type contentType, string uid)
        {
            this.ContentType = contentType;
            this.UID = uid;
        }

        public Type ContentType { get; private set; }

        public string UID { get; private set; }
    }
}
