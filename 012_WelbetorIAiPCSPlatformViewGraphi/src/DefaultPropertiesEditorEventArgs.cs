using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Event args of the events raised when the default-properties editor is created or opened.
    /// </summary>
    public class DefaultPropertiesEditorEventArgs : EventArgs
    {
    }
}
