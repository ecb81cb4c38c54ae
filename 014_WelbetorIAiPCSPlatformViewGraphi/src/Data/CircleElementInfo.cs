using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
	/// <summary>
	///  Circle Element Information Class
	/// </summary>
	public class CircleElementInfo :DependencyObject
	{

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor
		/// </summary>
		public CircleElementInfo()
		{

		}

		#endregion //CONSTRUCTORS
		
		#region Diameter

		/// <summary>
		/// Diameter of the Circle in Pixels
		/// </summary>
		public double Diameter
		{
			get { return (double)GetValue(DiameterProperty); }
			set { SetValue(DiameterProperty, value); }
		}

		/// <summary>
		/// Diameter of the Circle in Pixels
		/// </summary>
		public static readonly DependencyProperty DiameterProperty = DependencyProperty.Register(
			 "Diameter",
			 typeof(double),
             typeof(CircleElementInfo),
			 new PropertyMetadata() ,
             new ValidateValueCallback(ValidateDiameter)
			 );

        /// <summary>
        /// Diameter validation callback
        /// </summary>
        /// <param name="value">Diameter</param>
        /// <returns>True if the value is valid, false otherwise</returns>
        private static bool ValidateDiameter(object value)
        {
            // The cast cannot fail. The property system checks the value's type against double
            // before it calls this validator.
            double currDiameter = (double)value;
            // Only negative values are rejected. Zero passes, and so do positive infinity and NaN,
            // because any comparison with NaN is false.
            if (currDiameter < 0.0f)
            {
                // Returning false makes SetValue throw ArgumentException and keeps the previous
                // value. The default 0.0 is checked by this same callback at registration.
                return false;
            }

            return true;
        }

		#endregion //Diameter
		

		#region ValueLineStartPoint
		///<summary>
		/// Poition to start the Drawing of the value line.
		///</summary>
		public Point ValueLineStartPoint
		{
            // An unset point reads as (0,0). Start and end are not validated against Diameter or
            // against each other.
            get { return (Point)GetValue(ValueLineStartPointProperty); }
            set { SetValue(ValueLineStartPointProperty, value); }	
		}
			
		/// <summary>
		/// ValueLineStartProperty
		/// </summary>
		public static readonly DependencyProperty ValueLineStartPointProperty = DependencyProperty.Register(
						"ValueLineStartPoint",
						typeof(Point),
						typeof(CircleElementInfo),
						new PropertyMetadata()
				);

		#endregion //ValueLineStartPoint

		#region ValueLineEndPoint

		/// <summary>
		/// Poition to end Drawing of the value line.
		///</summary>
		public Point ValueLineEndPoint
		{
			get { return (Point)GetValue(ValueLineEndPointProperty); }
            set { SetValue(ValueLineEndPointProperty, value); }	
		}
			
		/// <summary>
		/// ValueLineEndPointProperty
		/// </summary>
		public static readonly DependencyProperty ValueLineEndPointProperty = DependencyProperty.Register(
						"ValueLineEndPoint",
						typeof(Point),
						typeof(CircleElementInfo),
						new PropertyMetadata()
				);

		#endregion //ValueLineEndPoint
        
        
	}//end class
    
}
