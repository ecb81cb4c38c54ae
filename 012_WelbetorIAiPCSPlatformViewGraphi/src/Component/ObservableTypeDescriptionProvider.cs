using System;
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Describes a designer component through <see cref="ObservableExtendedTypeDescriptor"/>, so
    /// that property changes made through its descriptors reach the designer (and its undo).
    /// </summary>
    public class ObservableTypeDescriptionProvider : TypeDescriptionProvider
    {
        public ObservableTypeDescriptionProvider(TypeDescriptionProvider parent)
            : base(parent)
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor baseDescriptor = base.GetTypeDescriptor(objectType, instance);
            if (instance == null)
            {
                return baseDescriptor;
            }
            return new ObservableExtendedTypeDescriptor(baseDescriptor, instance);
        }
    }
}
