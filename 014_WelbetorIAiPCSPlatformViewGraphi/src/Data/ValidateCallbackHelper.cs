using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// The InnerGraph component validate callback helper class.
    /// </summary>
    public static class ValidateCallbackHelper
    {
        /// <summary>
        /// Validates a size (width or height).
        /// </summary>
        public static bool SizeValidateCallback(object value)
        {
            // The unboxing cast means this callback only works for properties registered as
            // double; any other value type throws InvalidCastException.
            return ValidateHelper.IsValidRange((double)value, Constants.MinSize, Constants.MaxSize);
        }

        /// <summary>
        /// Validates a size (width or height).
        /// </summary>
        public static bool SizeValidateDefaultNaNCallback(object value)
        {
            // This variant accepts NaN, which suits width and height properties that use NaN to
            // mean auto size, while still range-checking real numbers.
            return ValidateHelper.IsValidRange((double)value, Constants.MinSize, Constants.MaxSize, true);
        }
        
        /// <summary>
        /// Validates font-size.
        /// </summary>
        public static bool FontSizeValidateCallback(object value)
        {
            return ValidateHelper.IsValidRange((double)value, Constants.MinFontSize, Constants.MaxFontSize);
        }

        /// <summary>
        /// Validates border thickness.
        /// </summary>
        public static bool BorderThicknessValidateCallback(object value)
        {
            // Every side of the Thickness must lie within the same limits; one side out of range
            // rejects the whole value.
            Thickness cthkValue = (Thickness)value;
            return cthkValue.Left >= Constants.MinBorderThickness && cthkValue.Left <= Constants.MaxBorderThickness &&
                   cthkValue.Right >= Constants.MinBorderThickness && cthkValue.Right <= Constants.MaxBorderThickness &&
                   cthkValue.Top >= Constants.MinBorderThickness && cthkValue.Top <= Constants.MaxBorderThickness &&
                   cthkValue.Bottom >= Constants.MinBorderThickness && cthkValue.Bottom <= Constants.MaxBorderThickness;
        }

        /// <summary>
        /// Validates border line thickness (stroke thickness).
        /// </summary>
        public static bool LineThicknessValidateCallback(object value)
        {
            return ValidateHelper.IsValidRange((double)value, Constants.MinLineThickness, Constants.MaxLineThickness);
        }
        
        /// <summary>
        /// Validates a text length.
        /// </summary>
        public static bool TextLengthValidateCallback(object value)
        {
            // A null or empty string always passes, so this callback only limits how long a string
            // can be.
            return ValidateHelper.IsValidStringLength((string)value, Constants.MaxStringLength);
        }
        
        /// <summary>
        /// Validates a location x or y.
        /// </summary>
        public static bool LocationValidateCallback(object value)
        {
            return ValidateHelper.IsValidRange((double)value, Constants.MinLocation, Constants.MaxLocation);
        }

        /// <summary>
        /// Validates a border line style.
        /// </summary>
        public static bool BorderStyleValidateCallback(object value)
        {
            // The cast to LineStyle throws if the property holds another enum type, so register
            // this callback only on LineStyle properties.
            return ValidateHelper.IsValidEnumValue((LineStyle)value, typeof(LineStyle));
        }

        /// <summary>
        /// Validates a border round corner.
        /// </summary>
        public static bool BorderRoundCornerValidateCallback(object value)
        {
            return ValidateHelper.IsValidEnumValue((RoundCorner)value, typeof(RoundCorner));
        }

        /// <summary>
        /// Validates the stroke thickness property value.
        /// </summary>
        public static bool StrokeThicknessValidateCallback(object value)
        {
            // This check repeats LineThicknessValidateCallback inline, but a NaN thickness fails
            // here too because comparisons with NaN are false.
            double thickness = (double)value;
            return thickness >= Constants.MinLineThickness && thickness <= Constants.MaxLineThickness;
        }
    }
}
