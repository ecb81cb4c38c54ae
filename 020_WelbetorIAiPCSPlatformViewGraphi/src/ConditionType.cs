/*
 * Lists the conditions an advance datalink can be in, each as its own bit in a byte.
 */
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using System.Windows.Threading;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// This enumeration will define the possible conditions for advance datalinks
    /// </summary>
    public enum ConditionType : byte
    {
        Normal = 0,
        AlarmSpecificBlinking = 1,
        AlarmColorChange = 2,
        /// <summary>
        /// Members from one upward are distinct powers of two, so OR-ing any of them gives at most
        /// 31, which fits the byte.
        /// </summary>
        OverviewBlink = 4,
        OverviewColorChange = 8,
        Continuous = 16,
    }
}
