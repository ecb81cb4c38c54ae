using System;
using System.Globalization;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    /// <summary>
    /// Provider a converter for engineer unit in PDC element.
    /// </summary>
    public class PDCEngineerUnitConverter : IMultiValueConverter
    {
        /// <summary>
        /// Index for the display type.
        /// </summary>
        private const int IndexDisplayType = 0;

        /// <summary>
        /// Index for the engineer unit.
        /// </summary>
        private const int IndexEngineerUnit = 1;

        /// <summary>
        ///  Index for the engineer unit length.
        /// </summary>
        private const int IndexEngineerUnitLength = 2;

        /// <summary>
        /// Index for the is in the design mode or not.
        /// </summary>
        private const int IndexIsInDesignMode = 3;

        /// <summary>
        /// To indicate an error at runtime, it will be replace with error character.
        /// </summary>
        private const char ErrorUnitReplacer = '*';

        /// <summary>
        /// To indicate a character, it will be replaced with UnitReplacerCharacter.
        /// </summary>
        private const char UnitReplacerCharacter = 'U';

        #region Implement IMultiValueConverter

        /// <summary>
        /// Convert a series of parameter values into a result.
        /// </summary>
        /// <param name="values">The input parameters.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>If success, return the result; otherwise, return the error character string.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Get the engineer unit length.
            int unitLength = (int)values[PDCEngineerUnitConverter.IndexEngineerUnitLength];

            // Get the display type of the engineering unit.
            ActualDisplayType displayType = (ActualDisplayType)values[PDCEngineerUnitConverter.IndexDisplayType];

            // Initialize the result
            string result = string.Empty;
            // Get engineer unit from the input parameter.
            string eu = values[PDCEngineerUnitConverter.IndexEngineerUnit] as string;

            // If the eu is not long enough to fill in the PDC element, fill is with '*'.
            string errorUnit = new string(PDCEngineerUnitConverter.ErrorUnitReplacer, unitLength);

            // Only the numeric, hexadecimal and unknown types read the design-mode flag, so for
            // percentage and other types values may hold just three entries without failing.
            switch (displayType)
            {
                // The element's display type is numeric, hexaDecimal or unknown.
                case ActualDisplayType.Numeric:
                case ActualDisplayType.Hexadecimal:
                case ActualDisplayType.Unknown:
                    {
                        // The unbox throws when the binding supplies anything other than a bool,
                        // so the flag must always be bound for these display types.
                        bool isInDesignMode = (bool)values[IndexIsInDesignMode];
                        
                        if (!isInDesignMode)
                        {
                            // A null unit or one wider than the field shows the error fill, so the
                            // field never grows; with a length of 3, "kPa" passes and "mbar" shows
                            // "***".
                            if (eu == null || eu.Length > unitLength)
                            {
                                return errorUnit;
                            }
                            else
                            {
                                return eu;
                            }
                        }
                        else
                        {
                            // In design mode the real unit is ignored and the field is filled with
                            // placeholder characters of the configured length, so the layout width
                            // can be judged without live data.
                            return new string(PDCEngineerUnitConverter.UnitReplacerCharacter, unitLength);
                        }
                    }

                // Percent PDC element need show '%' symbol. 
                case ActualDisplayType.Percentage:
                    {
                        // A percentage element always shows the percent unit and ignores the bound
                        // unit and its length.
                        result = Constants.PercentageEngineerUnit;
                        break;
                    }

                // error case: don't process.  
                default:
                    // Any other display type gets an empty unit rather than the error fill.
                    break;
            }

            return result;
        }

        /// <summary>
        /// Convert the element from a target type to the source type.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <param name="targetTypes">The types of elements to return.</param>
        /// <param name="parameter">The parameter of the converter.</param>
        /// <param name="culture">the culture to use in the converter.</param>
        /// <returns>Return null.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
