/*
 * Clamps a requested zoom factor into a minimum/maximum range and applies it to the designer
 * surface as a uniform scale layout transform. Each application raises ZoomChanged. The
 * mouse-anchored overload also computes a new viewable rectangle so that the point under the
 * cursor stays in place. Designer must be set before Zoom is called. The limits are static, so
 * setting them through any instance changes them for all instances.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
	public class ZoomCanvasService : IZoomCanvasSevice, IDesignerExtensionService, IDesignerSerializeInformer
	{
		/// <summary>
		/// The Default value of Zoom factor - 100%		
		/// </summary>
		private const double Default_ZoomFactor = 1.0;

		private static double maxZoomFactor = 30;
		/// <summary>
		/// Gets or sets the max value of zoom factor
		/// </summary>
		public double MaxZoomFactor
		{
			get { return maxZoomFactor; }
			set { maxZoomFactor = value; }
		}

		private static double minZoomFactor = 0.25;
		/// <summary>
		/// Gets or sets the min value of zoom factor
		/// </summary>
		public double MinZoomFactor
		{	
			get { return minZoomFactor; }
			set { minZoomFactor = value; }
		}

		/// <summary>
		/// Zoom factor - current value
		/// </summary>
		private double zoomFactor = Default_ZoomFactor;

		/// <summary>
		/// The designer surface which this service works for
		/// </summary>
		private IDesignerSurface designer;
		public IDesignerSurface Designer
		{
			get 
			{ 
				return this.designer; 
			}
			set 
			{ 
				this.designer = value; 
			}
		}
		public Type ServiceType
		{
			get
			{
				return typeof(IZoomCanvasSevice);
			}
		}

		private ZoomChangedEventHandler ZoomChangedListener;
		/// <summary>
		/// Raised when value of Zoom Factor is changed.
		/// </summary>
		public event ZoomChangedEventHandler ZoomChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { this.ZoomChangedListener += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { this.ZoomChangedListener -= value; }
		}

		/// <summary>
		/// The transform is built from the clamped field, not from the argument, and the event is
		/// raised on every call, even when the factor does not change.
		/// </summary>
		public void Zoom(double newZoomFactor)
		{
			validateRange(newZoomFactor);
			designer.Surface.LayoutTransform =
				new ScaleTransform(this.zoomFactor, this.zoomFactor);
			
			if (ZoomChangedListener != null)
			{
				ZoomChangedListener(this, new EventArgs());
			}
		}

		/// <summary>
		/// Example: mouse X 100, viewable-area X 40 on the surface, old factor 1 and new factor 2
		/// give offsetX 60 and newX 200 - 60 = 140. Width and height are kept.
		/// </summary>
		public void Zoom(double newZoomFactor, Point mousePoint, Rect oldViewableArea, out Rect newViewableArea)
		{
			newViewableArea = oldViewableArea;

			Point oldPoint = 
				designer.RootCanvas.TranslatePoint(new Point(oldViewableArea.X, oldViewableArea.Y), designer.Surface);
			double offsetX = (mousePoint.X - oldPoint.X) * zoomFactor;
			double offsetY = (mousePoint.Y - oldPoint.Y) * zoomFactor;

			Zoom(newZoomFactor);

			double newX = mousePoint.X * zoomFactor - offsetX;
			double newY = mousePoint.Y * zoomFactor - offsetY;
			Point newPoint = new Point(newX, newY);
			// A negative origin leaves the output as the old viewable area, although the new zoom
			// has already been applied.
			if (newPoint.X < 0 || newPoint.Y < 0)
			{
				return;
			}
			Rect newRect = new Rect(newPoint.X, newPoint.Y, oldViewableArea.Width, oldViewableArea.Height);
			newViewableArea = newRect;
		}	

		public double Current
		{
			get 
			{
				return zoomFactor;
			}
		}
		
		/// <summary>
		/// Example: 50 becomes 30, 0.1 becomes 0.25, and 2 stays 2.
		/// </summary>
		private void validateRange(double newFactor)
		{
			if (newFactor > maxZoomFactor)
			{
				zoomFactor = maxZoomFactor;
			}
			else if (newFactor < minZoomFactor)
			{
				zoomFactor = minZoomFactor;
			}
			else
			{
				zoomFactor = newFactor;
			}
		}

		public void BegineGettingXamlString()
		{
		}

		public void EndGettingXamlString()
		{
		}
	}
}
