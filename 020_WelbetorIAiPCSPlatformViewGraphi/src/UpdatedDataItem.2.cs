using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// This structure contains link for those properties which already have over written by using data linking concept 
    /// from later processes.
    /// To handle Data Binding for those properties, these data items are created on above of actual time
    /// </summary>
    public struct SubElementContent
    {
        /// <summary>
        /// Stores the actual property name
        /// </summary>
        public string actualPropertyName;
        /// <summary>
        /// Parent element of the actual property
        /// e.g. "PathData.PathPoints" parent element will be "PathData"
        /// </summary>
        public object subElement;
    }

    /// <summary>
    /// To pass the data while switching between diffrent conditions.
    /// </summary>
    public struct PendingAdvanceDataLinkParam
    {
        /// <summary>
        /// Items already updated for the element, carried over while switching conditions.
        /// </summary>
        public List<UpdatedDataItem> updatedDataItemList;
        public FrameworkElement element;
        public AdvanceDataLink advanceDataLink;
        public DataLinkModifier modifier;
    }
}
