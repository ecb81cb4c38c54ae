/*
 * Declares the callback signature raised when the designer's background screen changes, carrying
 * DesignerEventArgs.
 */
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    public delegate void BackgroundScreenChangedEventHandler(Object sender, DesignerEventArgs args);
}
