/*
 * Zoom service contract with current, minimum and maximum factors. The second Zoom overload also
 * takes the mouse point and the old viewable area, and returns the new area through an out
 * parameter.
 */
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public interface IZoomCanvasSevice : IDesignerExtensionService, IDesignerSerializeInformer
    {
        event ZoomChangedEventHandler ZoomChanged;
        void Zoom(double NewZoomFactor);
        void Zoom(double NewZoomFactor, Point MousePoint, Rect OldViewableArea, out Rect NewViewableArea);
        double Current { get; }
        double MaxZoomFactor { get; set; }
        double MinZoomFactor { get; set; }
    }
}
