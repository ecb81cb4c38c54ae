/*
 * Holds the values that define an elliptical arc as plain read-write properties with no
 * validation: start point, end point, size, large-arc flag and sweep direction, the same arguments
 * as GetArcShapeGeometry apart from rotation angle.
 */
using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// Holds the definition of an arc shape.
    /// </summary>
    public class ArcShapeBasedInfo
    {
        /// <summary>
        /// Point is a struct, so the getter returns a copy; changing its X or Y leaves this field
        /// unchanged until the whole point is assigned back.
        /// </summary>
        private Point startPoint;
        public Point StartPoint
        {
            get { return this.startPoint; }
            set { this.startPoint = value; }
        }

        private Point endPoint;
        public Point EndPoint
        {
            get { return this.endPoint; }
            set { this.endPoint = value; }
        }

        /// <summary>
        /// Size is also a struct, so the same rule applies: assign a new Size rather than changing
        /// the returned copy.
        /// </summary>
        private Size size;
        public Size Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        private bool isLargeArc;
        public bool IsLargeArc
        {
            get { return this.isLargeArc; }
            set { this.isLargeArc = value; }
        }

        private SweepDirection sweepDirection;
        public SweepDirection SweepDirection
        {
            get { return this.sweepDirection; }
            set { this.sweepDirection = value; }
        }
    }
}
