using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// A control that initializes itself when the data links start, with the resolved generic
    /// names.
    /// </summary>
    public interface IDataLinkCustomInitialize
    {
        void DataLinkInitialize(object dataLinkComponent, Dictionary<string, string> resolvedGenericNames);
    }
}
