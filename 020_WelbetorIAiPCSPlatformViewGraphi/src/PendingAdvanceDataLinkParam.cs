/*
 * Bundles what is needed to apply an advance datalink to an element later: the changed data items,
 * the target element, the datalink and its modifier.
 */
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
    /// To pass the data while switching between diffrent conditions.
    /// </summary>
    public struct PendingAdvanceDataLinkParam
    {
        /// <summary>
        /// Copying the struct copies only this reference, so all copies share one list.
        /// </summary>
        public List<UpdatedDataItem> updatedDataItemList;
        public FrameworkElement element;
        public AdvanceDataLink advanceDataLink;
        public DataLinkModifier modifier;
    }
}
