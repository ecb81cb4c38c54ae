/*
 * Disposable designer service contract for stacking order. It moves selected components by a
 * ZIndexOptions step, lists all components and canvas components by z-order, and tests tracing
 * layer membership.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public interface IZIndexService : IDesignerExtensionService, IDisposable
    {
        void UpdateZIndex(List<UIElement> selectedComponents, ZIndexOptions operation);
        IEnumerable<UIElement> ComponentsOrderedByZIndex { get; }
        bool IsInTracingLayer(UIElement component);
        IEnumerable<UIElement> CanvasComponentsOrderedByZIndex { get; }

        /// <summary>
        /// Grid line mode is also read and set through this service.
        /// </summary>
        GridLineMode GridLineMode { get; set; }
    }
}
