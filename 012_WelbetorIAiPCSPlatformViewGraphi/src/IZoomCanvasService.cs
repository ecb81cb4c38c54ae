/*
 * Declares the callback signature raised when the canvas zoom changes.
 */
using System;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public delegate void ZoomChangedEventHandler(object sender, EventArgs args);
}
