using System.Windows.Data;
using System.Globalization;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;

    /// <summary>
    /// ContinuousFlagConverter class acts as a converter for the continuous display field of data link
    /// 
    /// </summary>
    public class ContinuousFlagConverter : IValueConverter
    {

        /// <summary>
        /// This method is used to handle the converting functionality
        /// </summary>
        /// <param name="value">the object to be converted</param>
        /// <param name="targetType">the targetType</param>
        /// <param name="parameter">the parameter</param>
        /// <param name="culture">the culture</param>
        /// <returns>converted object</returns>
        public object Convert(object value, System.Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {

            bool trueValue = true;
            
            Logger.WriteDebugBuildOnly("ContinuousFlagConverter::Convert - Entry");

            // Any input that is not a non-null bool, or a target other than string, returns
            // UnsetValue so the binding falls back to its fallback or default value instead of
            // showing a wrong label.
            if (null == value || !(value is bool) || (typeof(string) != targetType))
            {
                Logger.WriteDebugBuildOnly("ContinuousFlagConverter::Convert - Invalid Parameter");
                return DependencyProperty.UnsetValue;
            }

            bool isContinuos = (bool)value;
            string returnValue = "";

            // The two branches cover both bool values, so returnValue never stays empty once the
            // checks above pass.
            if (false == isContinuos)
            {
                returnValue = DataLink.NO_LABEL;
            }
            else if (isContinuos == trueValue)
            {
                returnValue = DataLink.YES_LABEL;
            }

            Logger.WriteDebugBuildOnly("ContinuousFlagConverter::Convert - Exit");
            return returnValue;

        }

        /// <summary>
        ///  not implemented
        /// </summary>
        /// <param name="value">the object to be converted</param>
        /// <param name="targetType">the targetType</param>
        /// <param name="parameter">the parameter</param>
        /// <param name="culture">the culture</param>
        /// <returns>converted object</returns>
        public object ConvertBack(object value, System.Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
             // Returning null means edits through this binding never write back; the flag is
             // display only.
             return null;
        }//ConvertBack

    }
}
