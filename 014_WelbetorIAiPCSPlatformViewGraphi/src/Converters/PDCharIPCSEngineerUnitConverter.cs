/*
 * Chooses the engineering-unit text shown next to a value, based on its display type. The binding
 * entry point unpacks the display type, unit, allowed unit length and a design-mode flag by fixed
 * index and passes them to the public typed overload. In design mode, numeric, hexadecimal and
 * tag-list types show a row of placeholder characters of the allowed length instead of the real
 * unit.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    public class PDCharIPCSEngineerUnitConverter : IMultiValueConverter
    {

        private const int IndexDisplayType = 0;
        private const int IndexEngineerUnit = 1;
        private const int IndexEngineerUnitLength = 2;
        private const int IndexShowEngineerUnit = 3;
        private const int IndexIsInDesignMode = 4;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int unitLength = (int)values[IndexEngineerUnitLength];
            DisplayType displayType = (DisplayType)values[IndexDisplayType];
            string unit = values[IndexEngineerUnit] as String;


            return Convert(displayType, unit, unitLength, (bool)values[IndexIsInDesignMode]);
        }


        public string Convert(DisplayType displayType, string engineerUnit, int engineerUnitLength, bool isInDesignMode)
        {
            string returnString = string.Empty;
            // Built up front so that a rejected unit comes back as exactly engineerUnitLength
            // error characters. A negative length throws here, whatever the display type.
            string errorResult = new string(Constants.ErrorEngineerUnitReplacer, engineerUnitLength);

                switch (displayType)
                {
                    case DisplayType.Numeric:
                    case DisplayType.Hexadecimal:
                        if (!isInDesignMode)
                        {
                            // A missing unit, or one longer than the allowed length, is replaced
                            // by the error string. For example, unit "rpm" with length 2 yields
                            // two error characters, while length 3 shows "rpm".
                            returnString = (engineerUnit == null) || engineerUnit.Length > (engineerUnitLength) ? errorResult : engineerUnit;
                        }
                        else
                        {
                            returnString = new string(Constants.EngineerUnitReplacerCharacter, engineerUnitLength);
                        }
                        break;
                    // Percentage ignores both the supplied unit and design mode and shows the
                    // fixed percentage unit.
                    case DisplayType.Percentage:
                        returnString = Constants.PercentageEngineerUnit;
                        break;

                    case DisplayType.TagList:
                        if (!isInDesignMode)
                        {
                            // Tag lists pass the unit through without the length check, so a null
                            // or over-long unit is returned unchanged.
                            returnString = engineerUnit;
                        }
                        else
                        {
                            returnString = new string(Constants.EngineerUnitReplacerCharacter, engineerUnitLength);
                        }
                        break;
                }
                // A display type with no case returns the empty string.
                return returnString;



        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

    }
}
