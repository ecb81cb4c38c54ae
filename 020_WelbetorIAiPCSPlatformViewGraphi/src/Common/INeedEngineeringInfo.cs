using System.Collections;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// A control that shows engineering information (limits, unit, format, ...) of the data item
    /// its binding property is linked to.
    /// </summary>
    public interface INeedEngineeringInfo
    {
        /// <summary>
        /// The data item the binding property is linked to, given by the engine.
        /// </summary>
        string ValueDataItem { get; set; }

        /// <summary>
        /// The engineering properties the control asks for (DataConstants.PROPERTY_...).
        /// </summary>
        string[] GetRequestList();

        /// <summary>
        /// The property whose data link names the data item.
        /// </summary>
        string GetBindingProperty();

        /// <summary>
        /// Gives the control the engineering information, property to value.
        /// </summary>
        void SetEngineeringInfo(Hashtable engineeringInfo);
    }
}
