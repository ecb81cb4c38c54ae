using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// This interface represent something that ability to fire group events.
    /// </summary>
    public interface IGroupEventInvoker
    {
        /// <summary>
        /// Fires the Grouping event.
        /// </summary>
        /// <param name="group">The group to be created.</param>
        /// <param name="list">The components contained in the new group.</param>
        void FireGroupingEvent(Panel group, List<UIElement> list);

        /// <summary>
        /// Fires the Grouped event.
        /// </summary>
        /// <param name="group">The created group.</param>
        /// <param name="list">The components contained in the group.</param>
        void FireGroupedEvent(Panel group, List<UIElement> list);

        /// <summary>
        /// Fires the Ungrouping event.
        /// </summary>
        /// <param name="group">The group to be removed.</param>
        /// <param name="list">The components contained in the group.</param>
        void FireUngroupingEvent(Panel group, List<UIElement> list);

        /// <summary>
        /// Fires the Ungrouped event.
        /// </summary>
        /// <param name="group">The removed group.</param>
        /// <param name="list">The components contained in the group.</param>
        void FireUngroupedEvent(Panel group, List<UIElement> list);
    }
}
