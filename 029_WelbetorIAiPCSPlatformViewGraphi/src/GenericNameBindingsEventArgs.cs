using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// The bindings of generic names changed (Bindings: name to value); IsSetChange tells that a
    /// whole binding set was switched.
    /// </summary>
    public class GenericNameBindingsEventArgs : EventArgs
    {
        public GenericNameBindingsEventArgs(bool isSetChange, Dictionary<string, string> bindings, bool isCaseSensitive)
        {
            this.IsSetChange = isSetChange;
            this.Bindings = bindings;
            this.IsCaseSensitive = isCaseSensitive;
        }

        public bool IsSetChange { get; private set; }

        public Dictionary<string, string> Bindings { get; private set; }

        public bool IsCaseSensitive { get; private set; }
    }
}
