using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public class ResizingThumb : Thumb
    {
        /// <summary>
        /// Constructor for ResizingThumb
        /// </summary>
        /// <param name="cursor">The cursor for resizing thumb.</param>
        public ResizingThumb(Cursor cursor)
        {
            this.Cursor = cursor;
            this.Height = this.Width = 10;
        }

        /// <summary>
        /// Render method for ResizingThumb.
        /// </summary>
        /// <param name="drawingContext"><see cref="DrawingContext"/></param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Fills the whole Width by Height box with Background and no outline, drawn over
            // whatever the base renders.
            drawingContext.DrawRectangle(Background, null, new Rect(new Size(Width, Height)));
        }

        /// <summary>
        /// Overrides the default style key for ResizingThumb.
        /// </summary>
        static ResizingThumb()
        {
            // Makes WPF look up a style keyed to ResizingThumb instead of the inherited Thumb
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ResizingThumb), new FrameworkPropertyMetadata(typeof(ResizingThumb)));
        }
    }
}
