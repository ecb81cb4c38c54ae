namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

    /// <summary>
    /// Converter for dual axis graph
    /// </summary>
    public class DualAxisGraphAxisTitleLocationConverter : IMultiValueConverter
    {
        #region Fields

        /// <summary>
        /// Index of axes label
        /// </summary>
        private const int IndexLabels = 0;

        /// <summary>
        /// Index of axes labels orientation
        /// </summary>
        private const int IndexLabelsOrientation = 1;

        /// <summary>
        /// Index of graph height
        /// </summary>
        private const int IndexGraphHeight = 2;

        /// <summary>
        /// Index of graph width
        /// </summary>
        private const int IndexGraphWidth = 3;

        /// <summary>
        /// Index of label font family
        /// </summary>
        private const int IndexLabelFontFamily = 4;

        /// <summary>
        /// Index of label font style
        /// </summary>
        private const int IndexLabelFontStyle = 5;

        /// <summary>
        /// Index of label font weight
        /// </summary>
        private const int IndexLabelFontWeight = 6;

        /// <summary>
        /// Index of label font stretch
        /// </summary>
        private const int IndexLabelFontStretch = 7;

        /// <summary>
        /// Index of label font size
        /// </summary>
        private const int IndexLabelFontSize = 8;

        /// <summary>
        /// Index of title orientation
        /// </summary>
        private const int IndexTitleOrientation = 9;

        /// <summary>
        /// Index of title font family
        /// </summary>
        private const int IndexTitleFontFamily = 10;

        /// <summary>
        /// Index of title font style
        /// </summary>
        private const int IndexTitleFontStyle = 11;

        /// <summary>
        /// Index of title font weight
        /// </summary>
        private const int IndexTitleFontWeight = 12;

        /// <summary>
        /// Index of title font stretch
        /// </summary>
        private const int IndexTitleFontStretch = 13;

        /// <summary>
        /// Index of title font size
        /// </summary>
        private const int IndexTitleFontSize = 14;

        /// <summary>
        /// Index of title text
        /// </summary>
        private const int IndexTitleText = 15;

        /// <summary>
        /// Index of axis division count
        /// </summary>
        private const int IndexAxisDivisionCount = 16;

        /// <summary>
        /// Index of axis label on marker
        /// </summary>
        private const int IndexAxisLabelOnMarker = 17;

        /// <summary>
        /// Index of axis label visibility
        /// </summary>
        private const int IndexAxisLabelVisibility = 18;
        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts values for dual axis graph axis title location
        /// </summary>
        /// <param name="values">Multivalues.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            ObservableCollection<string> labels;
            LabelOrientation labelsOrientation;
            double graphHeight,
                graphWidth;
            FontFamily labelFontFamily;
            FontStyle labelFontStyle;
            FontWeight labelFontWeight;
            FontStretch labelFontStretch;
            double labelFontSize;
            LabelOrientation titleOrientation;
            FontFamily titleFontFamily;
            FontStyle titleFontStyle;
            FontWeight titleFontWeight;
            FontStretch titleFontStretch;
            double titleFontSize;
            string titleText;
            int divisionCount;
            bool labelOnMarker;
            string converterType;

            // A cast failure on any required input gives UnsetValue. Labels are read separately
            // below, so that bad labels only reset the labels and do not abort the layout.
            try
            {
                graphHeight = (double)values[IndexGraphHeight];
                graphWidth = (double)values[IndexGraphWidth];
                labelFontFamily = (FontFamily)values[IndexLabelFontFamily];
                labelFontStyle = (FontStyle)values[IndexLabelFontStyle];
                labelFontWeight = (FontWeight)values[IndexLabelFontWeight];
                labelFontStretch = (FontStretch)values[IndexLabelFontStretch];
                labelFontSize = (double)values[IndexLabelFontSize];
                titleOrientation = (LabelOrientation)values[IndexTitleOrientation];
                titleFontFamily = (FontFamily)values[IndexTitleFontFamily];
                titleFontStyle = (FontStyle)values[IndexTitleFontStyle];
                titleFontWeight = (FontWeight)values[IndexTitleFontWeight];
                titleFontStretch = (FontStretch)values[IndexTitleFontStretch];
                titleFontSize = (double)values[IndexTitleFontSize];
                titleText = (string)values[IndexTitleText];
                divisionCount = (int)values[IndexAxisDivisionCount];
                labelOnMarker = (bool)values[IndexAxisLabelOnMarker];
                converterType = (string)parameter;
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }

            // Reference types cast from null without error, so nulls are checked here;
            // converterType selects which axis title is placed.
            if (labelFontFamily == null || titleFontFamily == null || titleText == null || converterType == null)
            {
                return DependencyProperty.UnsetValue;
            }

            bool axisVisibility;
            // A null or invalid labels input is handled like hidden labels: an empty list,
            // horizontal orientation and visibility off. This makes the label extent 0. The thrown
            // exception only serves to reach the same fallback.
            try
            {
                labels = (ObservableCollection<string>)values[IndexLabels];
                labelsOrientation = (LabelOrientation)values[IndexLabelsOrientation];
                axisVisibility = (bool)values[IndexAxisLabelVisibility];
                if (labels == null)
                {
                    string errorMessage = Resources.ArgumentNullException_NullPropertyFormat(typeof(AxisLabelsInformation).ToString());
                    throw new ArgumentNullException(errorMessage);
                }
            }
            catch
            {
                labels = new ObservableCollection<string>();
                labelsOrientation = LabelOrientation.Horizontal;
                axisVisibility = false;
            }

            // Convert Font Parameters Into Typefaces
            double axisLabelHeight = 0;
            double axisLabelWidth = 0;
            double axisLabelToMarkerDistance = Constants.DefaultAxisLabelToMarkerDistance;

            Point location = new Point(0, 0);

            Typeface labelTypeface = new Typeface(
                labelFontFamily,
                labelFontStyle,
                labelFontWeight,
                labelFontStretch);
            Typeface titleTypeface = new Typeface(
                titleFontFamily,
                titleFontStyle,
                titleFontWeight,
                titleFontStretch);
            FormattedText titleFormat = new FormattedText(
                titleText,
                CultureInfo.CurrentUICulture,
                Constants.DefaultFlowDirection,
                titleTypeface,
                titleFontSize,
                Constants.DefaultFontColor);

            // The division count should include the first division label at 0 % position.
            if (labelOnMarker)
            {
                // With labels on markers there is one more label than divisions (one at the 0%
                // mark), so one more label is measured: 5 divisions measure 6 labels.
                divisionCount = divisionCount + 1;
            }

            // X axis title location is calculated
            if (converterType.ToLower() == "category")
            {
                // Height is 0 when the axis labels are hidden.
                if (!axisVisibility)
                {
                    axisLabelHeight = 0;
                }
                else
                {
                    // For the category (x) axis the label depth below the plot is the text height
                    // when labels are horizontal, and the text width when they are rotated
                    // vertical.
                    if (labelsOrientation == LabelOrientation.Horizontal)
                    {
                        axisLabelHeight = GetLargestHeight(labels, labelTypeface, labelFontSize, divisionCount);
                    }
                    else if (labelsOrientation == LabelOrientation.Vertical)
                    {
                        axisLabelHeight = GetLargestWidth(labels, labelTypeface, labelFontSize, divisionCount);
                    }
                }

                // The x-axis title is centred horizontally and placed below the plot. Its stack is
                // the marker gap, the deepest label, the title spacing and half the title extent,
                // because the point is the title's centre.
                location.X = graphWidth / 2;

                if (titleOrientation == LabelOrientation.Horizontal)
                {
                    // In y direction axis title locatioon has to be calculated considering the title width and height.
                    location.Y = graphHeight
                        + axisLabelToMarkerDistance
                        + axisLabelHeight
                        + (titleFormat.Height / 2)
                        + Constants.DefaultAxisTitleToLabelDistance;
                }
                else if (titleOrientation == LabelOrientation.Vertical)
                {
                    // In y direction axis title locatioon has to be calculated considering the title width and height.
                    location.Y = graphHeight
                        + axisLabelToMarkerDistance
                        + axisLabelHeight
                        + (titleFormat.Width / 2)
                        + Constants.DefaultAxisTitleToLabelDistance;
                }
            }

            // Y axis title location is calculated
            else if (converterType.ToLower() == "value")
            {
                // Width is 0 when the axis labels are hidden.
                if (!axisVisibility)
                {
                    axisLabelWidth = 0;
                }
                else
                {
                    // For the value (y) axis the label extent to the left is the text width when
                    // labels are horizontal, and the height when they are vertical.
                    if (labelsOrientation == LabelOrientation.Vertical)
                    {
                        axisLabelWidth = GetLargestHeight(labels, labelTypeface, labelFontSize, divisionCount);
                    }
                    else if (labelsOrientation == LabelOrientation.Horizontal)
                    {
                        axisLabelWidth = GetLargestWidth(labels, labelTypeface, labelFontSize, divisionCount);
                    }
                }

                location.Y = graphHeight / 2;

                // The y-axis title is centred vertically and placed left of the plot, so X is
                // negative: the sum of the gaps, the widest label and half the title extent.
                if (titleOrientation == LabelOrientation.Horizontal)
                {
                    // In x direction axis title location has to be calculated considering the title width and height.
                    location.X = -(axisLabelToMarkerDistance
                        + axisLabelWidth
                        + (titleFormat.Width / 2)
                        + Constants.DefaultAxisTitleToLabelDistance);
                }
                else if (titleOrientation == LabelOrientation.Vertical)
                {
                    // In x direction axis title location has to be calculated considering the title width and height.
                    location.X = -(axisLabelToMarkerDistance
                        + axisLabelWidth
                        + (titleFormat.Height / 2)
                        + Constants.DefaultAxisTitleToLabelDistance);
                }
            }

            return location;
        }

        /// <summary>
        /// Gets width of widest axis label
        /// </summary>
        /// <remarks>If the requested divisions are greater than the axis labels count, only the available axis labels
        /// are considered</remarks>
        /// <param name="axisLabels">Axis labels</param>
        /// <param name="labelTypeface">Label typeface</param>
        /// <param name="axisLabelFontSize">Axis label font size</param>
        /// <param name="axisDivisionCount">Axis division count</param>
        /// <returns>Width of widest axis label</returns>
        private double GetLargestWidth(ObservableCollection<string> axisLabels, Typeface labelTypeface, double axisLabelFontSize, int axisDivisionCount)
        {
            double largestWidth = 0;
            FormattedText formattedTextLabels;
            int divisionCountMinimum = 0;

            int i = 0;

            // Only the first min(divisions, labels) entries are measured, which avoids an index
            // past the list; an empty list returns 0.
            if (axisDivisionCount > axisLabels.Count)
            {
                divisionCountMinimum = axisLabels.Count;
            }
            else
            {
                divisionCountMinimum = axisDivisionCount;
            }

            for (i = 0; i < divisionCountMinimum; i++)
            {
                string labelText = axisLabels[i];
                formattedTextLabels = new FormattedText(
                    labelText,
                    CultureInfo.CurrentUICulture,
                    Constants.DefaultFlowDirection,
                    labelTypeface,
                    axisLabelFontSize,
                    Constants.DefaultFontColor);

                if (formattedTextLabels.Width > largestWidth)
                {
                    largestWidth = formattedTextLabels.Width;
                }
            }

            return largestWidth;
        }

        /// <summary>
        /// Gets height of tallest axis label
        /// </summary>
        /// <remarks>If the requested divisions are greater than the axis labels count, the axis labels will be considered</remarks>
        /// <param name="axisLabels">Axis labels</param>
        /// <param name="labelTypeface">Label typeface</param>
        /// <param name="axisLabelFontSize">Axis label font size</param>
        /// <param name="axisDivisionCount">Axis division count</param>
        /// <returns>Height of tallest axis label</returns>
        private double GetLargestHeight(ObservableCollection<string> axisLabels, Typeface labelTypeface, double axisLabelFontSize, int axisDivisionCount)
        {
            double largestHeight = 0d;
            FormattedText formattedTextLabels;

            int divisionCountMinimum = 0;

            int i = 0;

            // The same bound applies here as in GetLargestWidth; with no labels the height stays
            // 0.
            if (axisDivisionCount > axisLabels.Count)
            {
                divisionCountMinimum = axisLabels.Count;
            }
            else
            {
                divisionCountMinimum = axisDivisionCount;
            }

            for (i = 0; i < divisionCountMinimum; i++)
            {
                string text = axisLabels[i];

                formattedTextLabels = new FormattedText(
                    text,
                    CultureInfo.CurrentUICulture,
                    Constants.DefaultFlowDirection,
                    labelTypeface,
                    axisLabelFontSize,
                    Constants.DefaultFontColor);
                if (formattedTextLabels.Height > largestHeight)
                {
                    largestHeight = formattedTextLabels.Height;
                }
            }

            return largestHeight;
        }

        /// <summary>
        /// Method is not implemented.
        /// </summary>
        /// <param name="value">Converted value.</param>
        /// <param name="targetTypes">Multivalues.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Returns null.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Not Implemented
            return null;
        }
        #endregion
    }
}
