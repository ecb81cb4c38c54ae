using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;
using System.Windows.Media;
using System.Windows.Media.Media3D;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// This static class provides methods to perform various computation in terms of components transformations in code
    /// </summary>
    public static class TransformsHelper
    {
        /// <summary>
        /// Checked on the component's own type only, since IsDefined is called with inherit false.
        /// </summary>
        private static Type _doNotSupportRotationAttributeType = typeof(DoNotSupportRotationAttribute);
        
        /// <summary>
        /// Returns the transform offset 
        /// </summary>
        /// <param name="element">The component of interest</param>
        /// <param name="elementSize">The component size</param>
        /// <returns>Computes the transformation offset</returns>
        public static Point GetTransformOffset(UIElement element, Size elementSize)
        {
            // An identity transform shifts nothing, so the offset is zero and the origin is not
            // read.
            if (element.RenderTransform.Value.IsIdentity)
            {
                return new Point(0, 0);
            }

            Point origin = element.RenderTransformOrigin;
            // The origin is relative (0..1). Example: origin 0.5, 0.5 on a 100x40 element gives
            // pivot 50, 20.
            Point coord = new Point(origin.X * elementSize.Width, 
                element.RenderTransformOrigin.Y * elementSize.Height);
            Point transformed = element.RenderTransform.Transform(coord);

            // The offset is the pivot minus its transformed position, which puts the pivot back
            // where it was.
            return new Point(coord.X - transformed.X, coord.Y - transformed.Y);
        }

        /// <summary>
        /// Computes the position of the supplied point in canvas coordinate system
        /// </summary>
        /// <param name="element">The component of interest</param>
        /// <param name="transform">The transform to use to transform the point</param>
        /// <param name="offset">The transformation (offset) to adjust wpf coordinates</param>
        /// <param name="position">The point to transform</param>
        /// <returns>Point in canvas coordinate space</returns>
        public static Point TransformPosition(UIElement element, GeneralTransform transform, Point offset, Point position)
        {
            // The element argument is not used by this overload; only the transform and offset
            // matter.
            Point transformed = transform.Transform(position);
            transformed.X += offset.X;
            transformed.Y += offset.Y;

            return transformed;
        }

        /// <summary>
        /// Computes the position of the supplied point in canvas coordinate system
        /// </summary>
        /// <param name="element">The component of interest</param>
        /// <param name="offset">The transformation offset to adjust wpf coordinates</param>
        /// <param name="position">The point to transform</param>
        /// <returns>Point in canvas coordinate space</returns>
        public static Point TransformPosition(UIElement element, Point offset, Point position)
        {
            Point transformed = TransformPosition(element, element.RenderTransform, offset, position);
            return transformed;
        }

        /// <summary>
        /// Computes the position of the supplied point in the canvas coordinate system
        /// </summary>
        /// <param name="element">The component of interest</param>
        /// <param name="elementSize">The component size</param>
        /// <param name="position">The point to transform</param>
        /// <returns>Point in canvas coordinate space</returns>
        public static Point TransformPosition(UIElement element, Size elementSize, Point position)
        {
            Point transformed = TransformPosition(element, TransformsHelper.GetTransformOffset(element,elementSize), position);
            return transformed;
        }

        /// <summary>
        /// Computes transform adjustment offset
        /// </summary>
        /// <param name="componentSize">Component size</param>
        /// <param name="transformOrigin">Component origin</param>
        /// <param name="oldTransform">Old transform</param>
        /// <param name="newTransform">New transform</param>
        /// <returns>Computed offset</returns>
        public static Point CalculateTransformAdjustment(
            Size componentSize, Point transformOrigin, GeneralTransform oldTransform, GeneralTransform newTransform)
        {
            // A point on the component in its own space, usually the pivot such as the center.
            Point coord = new Point(componentSize.Width * transformOrigin.X, componentSize.Height * transformOrigin.Y);

            Point oldT = oldTransform.Transform(coord);
            Point newT = newTransform.Transform(coord);
            
            // The shift to apply to Canvas Left/Top so this point stays put when switching from
            // the old transform to the new one.
            return new Point(oldT.X - newT.X, oldT.Y - newT.Y);
        }

        /// <summary>
        /// Computes (transforms) given component to rotate for specified angle.
        /// </summary>
        /// <param name="component">Component to be rotated</param>
        /// <param name="rotationAngle">Angle of rotation.</param>
        /// <param name="newTransform">Transform that component should use</param>
        /// <param name="newPosition">Position the component has after transformation.</param>
        public static void TransformRotate(UIElement component, double rotationAngle, out Transform newTransform, out Point newPosition)
        {
            // The cast throws unless RenderTransform is a MatrixTransform; rotation elsewhere is
            // expected to keep this.
            MatrixTransform matrixTransform = (MatrixTransform)component.RenderTransform;
            Matrix translationMatrix = new Matrix(matrixTransform.Matrix.M11, matrixTransform.Matrix.M12,
                                                  matrixTransform.Matrix.M21, matrixTransform.Matrix.M22,
                                                  matrixTransform.Matrix.OffsetX, matrixTransform.Matrix.OffsetY);
            // Rotates about the origin and adds the angle in degrees to whatever transform exists.
            translationMatrix.Rotate(rotationAngle);
            newTransform = new MatrixTransform(translationMatrix);

            // Uses the center (0.5, 0.5) as pivot, so the component appears to rotate about its
            // middle.
            Point positionOffset = CalculateTransformAdjustment(DesignerHelper.GetSize(component),
                                                                new Point(0.5, 0.5),
                                                                matrixTransform, newTransform);
            newPosition = new Point();
            newPosition.X = Canvas.GetLeft(component) + positionOffset.X;
            newPosition.Y = Canvas.GetTop(component) + positionOffset.Y;
        }

        /// <summary>
        /// Returns the transformation angle.
        /// </summary>
        /// <param name="transform">transformation to compute the angle from</param>
        /// <returns>transformation angle</returns>
        public static double GetTransformAngle(Transform transform)
        {
            double value = 0;
            if (transform.Value.IsIdentity == false)
            {
                #region agle_calculation
                //alpha in radians
                double alpha = 0;
                double alhaDegree = 0;
                double NewDegree = 0;
                // The length normalizes out uniform scale before the inverse cosine.
                Vector vec = new Vector(transform.Value.M11, transform.Value.M21);

                // Acos gives 0..180 degrees only; the sign comes from M12 below.
                alpha = Math.Acos(transform.Value.M11 / vec.Length);


                //alpha in degree
                alhaDegree = alpha * 180 / Math.PI;

                //map positive alpha
                NewDegree = Math.Asin(transform.Value.M12 / vec.Length) * 180 / Math.PI;
                // A negative sine means a negative angle; 45 degrees with negative M12 gives -45.
                // The result lies within -180..180, rounded to two decimals.
                if (NewDegree < 0 && alhaDegree < 180)
                {
                    value = -1 * (Math.Round(alhaDegree, 2));
                }
                else
                {
                    value = Math.Round(alhaDegree, 2);
                }

                // Zero length (for example a zero M11 and M21) gives NaN, which is reported as 0.
                if (Double.IsNaN(value))
                {
                    value = 0;
                }
                #endregion
            }
            return value;
        }

        /// <summary>
        /// Returns true in case the component supports rotation
        /// </summary>
        /// <param name="component">component for which to test the rotation capability</param>
        public static bool SupportsRotation(UIElement component)
        {
            bool supportsRotation = false;
            if (component == null)
            {
                // Throws ArgumentException rather than ArgumentNullException, so callers catching
                // the latter will miss this.
                throw new ArgumentException("Argument cannot be null reference.");
            }
            // Hosted Windows Forms controls, the root element and types marked with
            // DoNotSupportRotation are not rotated.
            if (!(component is IWindowsFormsHost || DesignerHelper.IsRoot(component)
                || component.GetType().IsDefined(_doNotSupportRotationAttributeType, false)))
            {
                supportsRotation = true;
            }
            return supportsRotation;
        }
    }
}
