namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using Data;
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// PDChar CS3000 engineering unit converter.
    /// </summary>
    public class PDCharCS3000EngineerUnitConverter : IMultiValueConverter
    {
        /// <summary>
        /// index for DisplayType
        /// </summary>
        private const int IndexDisplayType = 0;

        /// <summary>
        /// index for EngineerUnit
        /// </summary>
        private const int IndexEngineerUnit = 1;

        /// <summary>
        /// index for ShowEngineerUnit
        /// </summary>
        private const int IndexShowEngineerUnit = 2;

        /// <summary>
        /// index for IsInDesignMode
        /// </summary>
        private const int IndexIsInDesignMode = 3;

        /// <summary>
        /// Character that will be replacing the replacement target in design mode
        /// </summary>
        private const char UnitReplacerCharacter = 'U';

        /// <summary>
        /// Convert to engineering unit maximum size 8 characters.
        ///  Exepct PercentageEngineerUnit that will replace with '%'.
        /// </summary>
        /// <param name="values">The value.</param>
        /// <param name="targetType">num.</param>
        /// <param name="parameter">an object that stores the parameter.</param> 
        /// <param name="culture">Culture info.</param>
        /// <returns>converted engineering unit.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must supply these values in the order of the index constants. The cast
            // and unbox throw if an element is missing or has the wrong type. ShowEngineerUnit is
            // not read.
            ActualDisplayType actualDisplayType = (ActualDisplayType)values[IndexDisplayType];
            string engineerUnit = values[IndexEngineerUnit] as string;

            return this.Convert(actualDisplayType, engineerUnit, (bool)values[IndexIsInDesignMode]);
        }

        /// <summary>
        /// Convert to engineering unit maximum size 8 characters.
        /// </summary>
        /// <param name="actualDisplayType">Actual display type.</param>
        /// <param name="engineerUnit">Unit that to be converted.</param>
        /// <param name="isInDesignMode">Check is in design mode</param> 
        /// <returns>converted engineering unit.</returns>
        public string Convert(ActualDisplayType actualDisplayType, string engineerUnit, bool isInDesignMode)
        {
            string tempStr = string.Empty;

            switch (actualDisplayType)
            {
                case ActualDisplayType.Numeric:
                case ActualDisplayType.Hexadecimal:
                case ActualDisplayType.Unknown:
                    if (!isInDesignMode)
                    {
                        if (!String.IsNullOrEmpty(engineerUnit))
                        {
                            // A unit longer than the configured maximum is cut on the right.
                            tempStr = engineerUnit.Length > Constants.MaxCS3000EngineerUnitLength ? engineerUnit.Substring(0, Constants.MaxCS3000EngineerUnitLength) : engineerUnit;
                        }
                    }
                    else
                    {
                        // In design mode an Unknown type shows no unit. Numeric and hexadecimal
                        // types show a placeholder of the full unit width.
                        if (actualDisplayType == ActualDisplayType.Unknown)
                        {
                            tempStr = string.Empty;
                        }
                        else
                        {
                            tempStr = new string(Constants.EngineerUnitReplacerCharacter, Constants.MaxCS3000EngineerUnitLength);
                        }
                    }

                    break;
                case ActualDisplayType.Percentage:
                    if (!isInDesignMode)
                    {
                        if (!String.IsNullOrEmpty(engineerUnit))
                        {
                            tempStr = engineerUnit.Length > Constants.MaxCS3000EngineerUnitLength ? engineerUnit.Substring(0, Constants.MaxCS3000EngineerUnitLength) : engineerUnit;
                        }
                    }
                    else
                    {
                        // In design mode a percentage always shows the fixed percentage unit,
                        // whatever unit is bound.
                        tempStr = Constants.PercentageEngineerUnit;
                    }

                    break;
            }

            return tempStr;
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="value">Not implemented.</param>
        /// <param name="targetTypes">Not implemented.</param>
        /// <param name="parameter">Not implemented.</param>
        /// <param name="culture">Not implemented.</param>
        /// <returns>array of objects, corresponding to the object types of source databinding.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
