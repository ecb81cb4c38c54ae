/*
 * Internal strategy that supplies a component's property descriptors, either all of them or only
 * those matching the given attributes.
 */
using System;
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    internal interface IExtendedTypeDescriptorStrategy
    {
        PropertyDescriptorCollection GetProperties();

        PropertyDescriptorCollection GetProperties(Attribute[] attributes);
    }
}
