using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
	/// <summary>
	/// Class to hold the information to create a cylinder
	/// </summary>
	public class CylinderInfo : DependencyObject
	{

		/// <summary>
		/// Constructor
		/// </summary>
		public CylinderInfo()
		{

		}


		#region UpperEllipseMargin

		/// <summary>
		/// Left, Right, Top and Bottom Margin for the Upper Ellipse
		/// </summary>
		public Thickness UpperEllipseMargin
		{
			// The wrapper only forwards to the property system. Bindings, styles and XAML call
			// SetValue on UpperEllipseMarginProperty directly, so logic added to this getter or
			// setter would be skipped for them.
			get { return (Thickness)GetValue(UpperEllipseMarginProperty); }
			// No default, validation or change callback is registered. An unset margin reads as 0
			// on all four sides, negative margins are stored as given, and nothing in this class
			// reacts when the value changes.
			set { SetValue(UpperEllipseMarginProperty, value); }
		}

		/// <summary>
		/// Left, Right, Top and Bottom Margin for the Upper Ellipse
		/// </summary>
		public static readonly DependencyProperty UpperEllipseMarginProperty = DependencyProperty.Register(
			 "UpperEllipseMargin",
			 typeof(Thickness),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //UpperEllipseMargin

		#region BackgroundEllipseHeight

		/// <summary>
		/// Height of the Background Ellipse in Pixels
		/// </summary>
		public double BackgroundEllipseHeight
		{
			// The cast cannot fail: registration limits stored values to double, and SetValue
			// throws ArgumentException for any other type. An unset height reads 0.0.
			get { return (double)GetValue(BackgroundEllipseHeightProperty); }
			// Any double is accepted, including negative, NaN and infinite heights, because no
			// ValidateValueCallback is registered, unlike Diameter in CircleElementInfo.
			set { SetValue(BackgroundEllipseHeightProperty, value); }
		}

		/// <summary>
		/// Height of the Background Ellipse in Pixels
		/// </summary>
		public static readonly DependencyProperty BackgroundEllipseHeightProperty = DependencyProperty.Register(
			 "BackgroundEllipseHeight",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //BackgroundEllipseHeight

		#region BackgroundEllipseWidth

		/// <summary>
		/// Width of the Background Ellipse in pixels
		/// </summary>
		public double BackgroundEllipseWidth
		{
			// GetValue checks the calling thread. Reading or writing from a thread other than the
			// one that created this object throws InvalidOperationException.
			get { return (double)GetValue(BackgroundEllipseWidthProperty); }
			set { SetValue(BackgroundEllipseWidthProperty, value); }
		}

		/// <summary>
		/// Width of the Background Ellipse in pixels
		/// </summary>
		public static readonly DependencyProperty BackgroundEllipseWidthProperty = DependencyProperty.Register(
			 "BackgroundEllipseWidth",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //BackgroundEllipseWidth

		#region MiddleRectangleHeight

		/// <summary>
		/// Height of the Middle Rectangle in pixels
		/// </summary>
		public double MiddleRectangleHeight
		{
			get { return (double)GetValue(MiddleRectangleHeightProperty); }
			set { SetValue(MiddleRectangleHeightProperty, value); }
		}

		/// <summary>
		/// Height of the Middle Rectangle in pixels
		/// </summary>
		public static readonly DependencyProperty MiddleRectangleHeightProperty = DependencyProperty.Register(
			 "MiddleRectangleHeight",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //MiddleRectangleHeight

		#region MiddleRectangleWidth

		/// <summary>
		/// Width of the Middle Rectangle in pixels
		/// </summary>
		public double MiddleRectangleWidth
		{
			get { return (double)GetValue(MiddleRectangleWidthProperty); }
			set { SetValue(MiddleRectangleWidthProperty, value); }
		}

		/// <summary>
		/// Width of the Middle Rectangle in pixels
		/// </summary>
		public static readonly DependencyProperty MiddleRectangleWidthProperty = DependencyProperty.Register(
			 "MiddleRectangleWidth",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //MiddleRectangleWidth

		#region LowerEllipseMargin

		/// <summary>
		/// Left, Right, Top and Bottom Margin for the Lower Ellipse
		/// </summary>
		public Thickness LowerEllipseMargin
		{
			// Like UpperEllipseMargin, an unset value is a Thickness of 0 on every side. The two
			// margins are independent, and nothing keeps them consistent with each other or with
			// the ellipse sizes.
			get { return (Thickness)GetValue(LowerEllipseMarginProperty); }
			set { SetValue(LowerEllipseMarginProperty, value); }
		}

		/// <summary>
		/// Left, Right, Top and Bottom Margin for the Lower Ellipse
		/// </summary>
		public static readonly DependencyProperty LowerEllipseMarginProperty = DependencyProperty.Register(
			 "LowerEllipseMargin",
			 typeof(Thickness),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //LowerEllipseMargin

		#region ValueEllipseHeight

		/// <summary>
		/// Height of the Value Ellipse in pixels
		/// </summary>
		public double ValueEllipseHeight
		{
			// The value ellipse sizes are stored separately from the background ellipse sizes.
			// Nothing here requires the value ellipse to fit inside the background one.
			get { return (double)GetValue(ValueEllipseHeightProperty); }
			set { SetValue(ValueEllipseHeightProperty, value); }
		}

		/// <summary>
		/// Height of the Value Ellipse in pixels
		/// </summary>
		public static readonly DependencyProperty ValueEllipseHeightProperty = DependencyProperty.Register(
			 "ValueEllipseHeight",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //ValueEllipseHeight

		#region ValueEllipseWidth

		/// <summary>
		/// Width of the Value Ellipse in pixels
		/// </summary>
		public double ValueEllipseWidth
		{
			get { return (double)GetValue(ValueEllipseWidthProperty); }
			set { SetValue(ValueEllipseWidthProperty, value); }
		}

		/// <summary>
		/// Width of the Value Ellipse in pixels
		/// </summary>
		public static readonly DependencyProperty ValueEllipseWidthProperty = DependencyProperty.Register(
			 "ValueEllipseWidth",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //ValueEllipseWidth

		#region BackgroundRadiusX

		/// <summary>
		/// Radius X in pixels for the Background Rectangle
		/// </summary>
		public double BackgroundRadiusX
		{
			// The radii are stored as given. No range check ties them to the rectangle sizes, and
			// an unset radius reads 0.0.
			get { return (double)GetValue(BackgroundRadiusXProperty); }
			set { SetValue(BackgroundRadiusXProperty, value); }
		}

		/// <summary>
		/// Radius X in pixels for the Background Rectangle
		/// </summary>
		public static readonly DependencyProperty BackgroundRadiusXProperty = DependencyProperty.Register(
			 "BackgroundRadiusX",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //BackgroundRadiusX

		#region BackgroundRadiusY

		/// <summary>
		/// Radius Y in pixels for the Background Rectangle
		/// </summary>
		public double BackgroundRadiusY
		{
			get { return (double)GetValue(BackgroundRadiusYProperty); }
			set { SetValue(BackgroundRadiusYProperty, value); }
		}

		/// <summary>
		/// Radius Y in pixels for the Background Rectangle
		/// </summary>
		public static readonly DependencyProperty BackgroundRadiusYProperty = DependencyProperty.Register(
			 "BackgroundRadiusY",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //BackgroundRadiusY

		#region ValueShapeRadiusX

		/// <summary>
		/// Radius X in pixels for the Value Rectangle
		/// </summary>
		public double ValueShapeRadiusX
		{
			get { return (double)GetValue(ValueShapeRadiusXProperty); }
			set { SetValue(ValueShapeRadiusXProperty, value); }
		}

		/// <summary>
		/// Radius X in pixels for the Value Rectangle
		/// </summary>
		public static readonly DependencyProperty ValueShapeRadiusXProperty = DependencyProperty.Register(
			 "ValueShapeRadiusX",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //ValueShapeRadiusX

		#region ValueShapeRadiusY

		/// <summary>
		/// Radius Y in pixels for the Value Rectangle
		/// </summary>
		public double ValueShapeRadiusY
		{
			get { return (double)GetValue(ValueShapeRadiusYProperty); }
			set { SetValue(ValueShapeRadiusYProperty, value); }
		}

		/// <summary>
		/// Radius Y in pixels for the Value Rectangle
		/// </summary>
		public static readonly DependencyProperty ValueShapeRadiusYProperty = DependencyProperty.Register(
			 "ValueShapeRadiusY",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //ValueShapeRadiusY

		#region Line1X1

		/// <summary>
		/// First Line X1 Position
		/// </summary>
		public double Line1X1
		{
			// The eight line coordinates are independent doubles that default to 0.0. Until they
			// are set, both lines have all four ends at 0. Nothing enforces an order between X1
			// and X2 or between Y1 and Y2.
			get { return (double)GetValue(Line1X1Property); }
			set { SetValue(Line1X1Property, value); }
		}

		/// <summary>
		/// First Line X1 Position
		/// </summary>
		public static readonly DependencyProperty Line1X1Property = DependencyProperty.Register(
			 "Line1X1",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //Line1X1

		#region Line1X2

		/// <summary>
		/// First Line X2 Position 
		/// </summary>
		public double Line1X2
		{
			get { return (double)GetValue(Line1X2Property); }
			set { SetValue(Line1X2Property, value); }
		}

		/// <summary>
		/// First Line X2 Position 
		/// </summary>
		public static readonly DependencyProperty Line1X2Property = DependencyProperty.Register(
			 "Line1X2",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //Line1X2

		#region Line1Y1

		/// <summary>
		/// First Line Y1 Position
		/// </summary>
		public double Line1Y1
		{
			get { return (double)GetValue(Line1Y1Property); }
			set { SetValue(Line1Y1Property, value); }
		}

		/// <summary>
		/// First Line Y1 Position
		/// </summary>
		public static readonly DependencyProperty Line1Y1Property = DependencyProperty.Register(
			 "Line1Y1",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //Line1Y1

		#region Line1Y2

		/// <summary>
		/// First Line Y2 Position
		/// </summary>
		public double Line1Y2
		{
			get { return (double)GetValue(Line1Y2Property); }
			set { SetValue(Line1Y2Property, value); }
		}

		/// <summary>
		/// First Line Y2 Position
		/// </summary>
		public static readonly DependencyProperty Line1Y2Property = DependencyProperty.Register(
			 "Line1Y2",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //Line1Y2

		#region Line2X1

		/// <summary>
		/// Second Line X1 Position
		/// </summary>
		public double Line2X1
		{
			// The second line repeats the layout of the first. No rule links its coordinates to
			// Line1's.
			get { return (double)GetValue(Line2X1Property); }
			set { SetValue(Line2X1Property, value); }
		}

		/// <summary>
		/// Second Line X1 Position
		/// </summary>
		public static readonly DependencyProperty Line2X1Property = DependencyProperty.Register(
			 "Line2X1",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //Line2X1

		#region Line2X2

		/// <summary>
		/// Second Line X2 Position
		/// </summary>
		public double Line2X2
		{
			get { return (double)GetValue(Line2X2Property); }
			set { SetValue(Line2X2Property, value); }
		}

		/// <summary>
		/// Second Line X2 Position
		/// </summary>
		public static readonly DependencyProperty Line2X2Property = DependencyProperty.Register(
			 "Line2X2",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //Line2X2

		#region Line2Y1

		/// <summary>
		/// Second Line Y1 Position
		/// </summary>
		public double Line2Y1
		{
			get { return (double)GetValue(Line2Y1Property); }
			set { SetValue(Line2Y1Property, value); }
		}

		/// <summary>
		/// Second Line Y1 Position
		/// </summary>
		public static readonly DependencyProperty Line2Y1Property = DependencyProperty.Register(
			 "Line2Y1",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //Line2Y1

		#region Line2Y2

		/// <summary>
		/// Second Line Y2 Position
		/// </summary>
		public double Line2Y2
		{
			get { return (double)GetValue(Line2Y2Property); }
			set { SetValue(Line2Y2Property, value); }
		}

		/// <summary>
		/// Second Line Y2 Position
		/// </summary>
		public static readonly DependencyProperty Line2Y2Property = DependencyProperty.Register(
			 "Line2Y2",
			 typeof(double),
			 typeof(CylinderInfo),
			 new PropertyMetadata()
			 );
		#endregion //Line2Y2


	}//end class
}
