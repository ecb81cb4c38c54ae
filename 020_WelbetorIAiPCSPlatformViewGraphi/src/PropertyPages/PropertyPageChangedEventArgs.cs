using System;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// Carries the page type with the page it replaces and the page that replaces it; all three are
    /// fixed when constructed.
    /// </summary>
    public class PropertyPageChangedEventArgs : EventArgs
    {
        private Page oldValue;
        private Page newValue;
        private System.Type pageType;

        public PropertyPageChangedEventArgs(System.Type pageType, Page oldValue, Page newValue)
        {
            Logger.WriteDebugBuildOnly("PropertyPageChangedEventArgs::Constructor - Entry");
            this.pageType = pageType;
            this.oldValue = oldValue;
            this.newValue = newValue;
            Logger.WriteDebugBuildOnly("PropertyPageChangedEventArgs::Constructor - Exit");
        }

        // no set accessor required as the value is set at the client
        public Page OldValue
        {
            get { return this.oldValue; }
        }
        // no set accessor required, value is set at the client
        public Page NewValue
        {
            get { return this.newValue; }
        }

        public System.Type PageType
        {
            get { return this.pageType; }
        }
    }
}
