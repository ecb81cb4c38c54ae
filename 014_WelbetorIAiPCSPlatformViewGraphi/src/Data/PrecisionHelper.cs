using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Compares floating point numbers within a precision margin.
    /// </summary>
    public static class PrecisionHelper
    {
        /// <summary>
        /// Compares two numbers within Constants.PrecisionErrorMargin.
        /// </summary>
        public static EqualityResult IsFirstNumEqualToSecondNum(double firstNum, double secondNum)
        {
            return IsFirstNumEqualToSecondNum(firstNum, secondNum, Constants.PrecisionErrorMargin);
        }

        /// <summary>
        /// Compares two numbers: Equal when they differ by no more than the margin, else Greater
        /// or Less as the first number is above or below the second.
        /// </summary>
        public static EqualityResult IsFirstNumEqualToSecondNum(double firstNum, double secondNum, double precisionMargin)
        {
            if (Math.Abs(firstNum - secondNum) <= precisionMargin)
            {
                return EqualityResult.Equal;
            }

            return firstNum > secondNum ? EqualityResult.Greater : EqualityResult.Less;
        }
    }
}
