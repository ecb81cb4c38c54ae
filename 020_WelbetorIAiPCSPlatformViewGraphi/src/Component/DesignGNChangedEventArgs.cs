using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// A generic name used by Component was renamed at design time; ChangedExpressions maps each
    /// expression of the data links to its rewritten form.
    /// </summary>
    public class DesignGNChangedEventArgs : EventArgs
    {
        public DesignGNChangedEventArgs(object component, string oldGenericName, string newGenericName, bool isCaseSensitive, Dictionary<string, string> changedExpressions)
        {
            this.Component = component;
            this.OldGenericName = oldGenericName;
            this.NewGenericName = newGenericName;
            this.IsCaseSensitive = isCaseSensitive;
            this.ChangedExpressions = changedExpressions;
        }

        public object Component { get; private set; }

        public string OldGenericName { get; private set; }

        public string NewGenericName { get; private set; }

        public bool IsCaseSensitive { get; private set; }

        public Dictionary<string, string> ChangedExpressions { get; private set; }
    }
}
