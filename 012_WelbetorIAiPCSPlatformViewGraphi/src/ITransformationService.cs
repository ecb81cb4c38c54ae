/*
 * Designer extension service contract for geometric work on selected components: flipping by scale
 * factors, rotation by an angle, alignment, distribution, and applying one shared matrix to a list
 * of elements. It also offers midpoint and distance helpers and checks whether a component can
 * rotate or is a shape.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public interface ITransformationService : IDesignerExtensionService
    {
        Point CalculateMidPoint(Rect boundingrect);
        double CalculateDistance(double startpoint, double midpoint, double location);
        void PrepareForFlipping(List<UIElement> allSelectedComponents, double scalex, double scaley);
        void PrepareForRotation(List<UIElement> selectedComponents, double angle);
        void AlignComponents(List<UIElement> allSelectedComponents, AlignmentOptions option);
        void DistributeComponents(List<UIElement> selectedComponents, DistributionOptions option);
        bool CanRotate(UIElement component);
        bool IsShape(UIElement component);
        /// <summary>
        /// The same matrix is applied to every listed component.
        /// </summary>
        void ApplyTransform(List<UIElement> listComponents, Matrix groupMatrix);
    }
}
