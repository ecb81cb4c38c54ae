/*
 * Hooks mouse handlers onto the areas of the adorned graph control and keeps the thumbs aligned
 * with rectangles stored at fixed slots of the visual collection. The constructor subscribes to
 * the control, drawing, legend and title areas and skips any that are null. Only the drawing area
 * also gets button-down and move handlers. UpdateThumbPointCollection uses the two index overrides
 * to find the legend and title rectangles, and each one's thumbs start at the slot after it.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Util;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.Engine;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using WinShape = System.Windows.Shapes;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    internal class GraphControlEditAdorner : GraphControlEditAdornerBase
    {
        public GraphControlEditAdorner(UIElement element)
            : base(element)
        {
            if (null != this.controlArea)
            {
                this.controlArea.MouseLeftButtonUp += new MouseButtonEventHandler(this.ControlArea_MouseLeftButtonUp);
            }
            if (null != this.drawingArea)
            {
                this.drawingArea.MouseLeftButtonDown += new MouseButtonEventHandler(this.DrawingArea_MouseLeftButtonDown);
                this.drawingArea.MouseMove += new MouseEventHandler(this.DrawingArea_MouseMove);
                this.drawingArea.MouseLeftButtonUp += new MouseButtonEventHandler(this.DrawingArea_MouseLeftButtonUp);
            }
            if (null != this.legendArea)
            {
                this.legendArea.MouseLeftButtonUp += new MouseButtonEventHandler(this.LegendArea_MouseLeftButtonUp);
            }

            if (null != this.titleArea)
            {
                this.titleArea.MouseLeftButtonUp += new MouseButtonEventHandler(this.TitleArea_MouseLeftButtonUp);
            }
        }

        /// <summary>
        /// Extract PointCollection.
        /// </summary>
        protected override void ExtractPointCollection()
        {
        }

        /// <summary>
        /// This is the slot of the title rectangle in visualCollection, and its thumbs are updated
        /// starting at slot 20.
        /// </summary>
        protected override int GetCurrentTitleIndex()
        {
            return 19;
        }

        /// <summary>
        /// This is the slot of the legend rectangle in visualCollection, and its thumbs are updated
        /// starting at slot 11.
        /// </summary>
        protected override int GetCurrentLegendIndex()
        {
            return 10;
        }

        /// <summary>
        /// Update Thumb PointCollection.
        /// </summary>
        protected override void UpdateThumbPointCollection()
        {
            // Slot 1 holds the graph-area rectangle and its thumbs begin at slot 2. The as cast
            // gives null when that slot is not a Rectangle, and the check then skips the update.
            WinShape.Rectangle area = this.visualCollection[1] as WinShape.Rectangle;
            if (null != area)
            {
                UpdateAreaThumbPointCollection(area, 2);
            }

            // When only the graph area is shown, the legend and title thumbs are left untouched.
            if (!elementAdorned.ShowGraphAreaOnly)
            {
                WinShape.Rectangle legendRect = this.visualCollection[this.GetCurrentLegendIndex()] as WinShape.Rectangle;
                if (null != legendRect)
                {
                    UpdateAreaThumbPointCollection(legendRect, this.GetCurrentLegendIndex() + 1);
                }

                WinShape.Rectangle titleRect = this.visualCollection[this.GetCurrentTitleIndex()] as WinShape.Rectangle;
                if (null != titleRect)
                {
                    UpdateAreaThumbPointCollection(titleRect, this.GetCurrentTitleIndex() + 1);
                }
            }
        }
    }
}
