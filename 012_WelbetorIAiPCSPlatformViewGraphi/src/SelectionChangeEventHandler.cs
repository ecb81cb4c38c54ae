/*
 * Declares the callback raised when the designer selection changes, with DesignerEventArgs.
 */
using System;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public delegate void SelectionChangeEventHandler(Object sender, DesignerEventArgs args);
}
