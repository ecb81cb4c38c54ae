using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// A control whose data links may name property paths (e.g. "Series[0].Value") rather than
    /// plain properties.
    /// </summary>
    public interface IUsePropertyPath
    {
        bool IsSupportedPropertyPath(string propertyPath);

        object GetPropertyValue(string propertyPath);

        void SetPropertyValue(string propertyPath, object value);

        Type GetPropertyType(string propertyPath);
    }
}
