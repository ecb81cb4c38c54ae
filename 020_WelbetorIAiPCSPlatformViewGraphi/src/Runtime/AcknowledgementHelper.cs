using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    /// <summary>
    /// To identify the data item is within tab sheet or outside
    /// </summary>
    internal enum AcknowledgementItemLocation
    {
        /// <summary>
        /// Item is inside a tab sheet whose tab is currently selected.
        /// </summary>
        WithInTabActive,
        WithInTabInactive,
        /// <summary>
        /// Item is not placed inside any tab sheet.
        /// </summary>
        OutsideTab
    }

    /// <summary>
    /// Represents the acknowledgement data item and its location
    /// </summary>
    internal struct AcknowledgementItem
    {
        /// <summary>
        /// Data item to acknowledge; held as object so any item kind fits.
        /// </summary>
        public object DataItem;
        public AcknowledgementItemLocation Location;
    }

    /// <summary>
    /// Delegate used to call the QueryManager method.
    /// </summary>
    /// <param name="tree">tree containg the expression</param>
    /// <param name="list">refrence to list containing the dataitems which are a part of QueryManager</param>
    internal delegate void QueryManagerAction(Antlr.Runtime.Tree.ITree tree, List<Object> list);
}
