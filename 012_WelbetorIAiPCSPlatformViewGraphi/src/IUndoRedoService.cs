/*
 * Declares the callback signature for undo and redo events, carrying DesignerEventArgs.
 */
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public delegate void UndoRedoEventHandler(Object sender, DesignerEventArgs args);
}
