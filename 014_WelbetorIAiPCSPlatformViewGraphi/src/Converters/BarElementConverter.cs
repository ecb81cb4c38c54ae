/*
 * Turns a bar's normalized value, the control's size and border thickness, growth direction,
 * reference point and bar type into a BarElementInfo for the bar's template. The object[] Convert
 * unpacks the MultiBinding and calls the typed Convert. That method measures the drawable area,
 * then sizes and places the value body, then sets either cap margins and outline lines for a
 * cylinder bar or the empty-area rectangles for other bars. When the reference point is the enum's
 * default value, the bar is measured from the middle, so 0.5 draws nothing. Cylinder ellipse sizes
 * come from a CylinderInfo such as CylinderConverter builds, and no state is kept between calls.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    /// <summary>
    ///     Base Converter class for Bar. This will handle value to Qlfx calculations
    /// </summary>
    public class BarElementConverter : IMultiValueConverter
    {
        #region Private Fields

        /// <summary>
        /// Index of Normalized Value of MultiBinding
        /// </summary>
        private const int IndexNormalizedValue = 0;

        /// <summary>
        /// Index of Bar Width
        /// </summary>
        private const int IndexBarWidth = 1;

        /// <summary>
        /// Index of Bar Height
        /// </summary>
        private const int IndexBarHeight = 2;

        /// <summary>
        /// Index of ReferencePoint of MultiBinding
        /// </summary>
        private const int IndexReferencePoint = 3;

        /// <summary>
        /// Index of Growth Direction of Bar
        /// </summary>
        private const int IndexGrowthDirection = 4;

        /// <summary>
        /// Index of Bar type
        /// </summary>
        private const int IndexBarType = 5;

        /// <summary>
        /// Index of Thickness
        /// </summary>
        private const int IndexThickness = 6;

        /// <summary>
        /// Index of Design Mode
        /// </summary>
        private const int IndexIsDesignMode = 7;

        /// <summary>
        /// Index of Cylinder Info.
        /// </summary>
        private const int IndexCylinderInfo = 8;

        /// <summary>
        /// Constant for Ratio.
        /// </summary>
        private const double ReferenceRatio = 0.5;

        #endregion Private Fields

        #region Interface Implementations

        /// <summary>
        ///     Takes multiple input values from the Control Parts like Height, Width, Reference,
        ///     Growth Direction and internally builds another object of data structure
        ///     BarElementInfo just by performing mathematical calculations .
        /// </summary>
        /// <returns>Returns BarElementInfo</returns>
        /// <param name="values">Multiple input values in the form of array of object</param>
        /// <param name="targetType">Output Type of the Data Structure</param>
        /// <param name="parameter">Parameter for the Converter if required</param>
        /// <param name="culture">Culture of the Application in which it is running</param>
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // The casts follow the Index constants, so the MultiBinding must supply its bindings
            // in exactly that order. A null first value unboxes to a null double? and later hides
            // the bar, while a null or wrong-typed value at any of the other cast positions
            // throws.
            var normalizedValue = (double?)values[IndexNormalizedValue];
            var width = (double)values[IndexBarWidth];
            var height = (double)values[IndexBarHeight];
            var referencePoint = (ReferencePoint)values[IndexReferencePoint];
            var growthDirection = (Direction)values[IndexGrowthDirection];
            var bartype = (BarType)values[IndexBarType];
            var thickness = (double)values[IndexThickness];
            var isDesignMode = (bool)values[IndexIsDesignMode];
            // Uses as rather than a cast, so anything other than a CylinderInfo arrives as null
            // and the cylinder ellipse sizes then stay at zero.
            var localCylinderInfo = values[IndexCylinderInfo] as CylinderInfo;

            BarElementInfo barElementInfo = Convert(
                                                    normalizedValue,
                                                    width,
                                                    height,
                                                    referencePoint,
                                                    growthDirection,
                                                    bartype,
                                                    thickness,
                                                    isDesignMode,
                                                    localCylinderInfo);

            return barElementInfo;
        }

        /// <summary>
        ///     Takes multiple input values from the Control Parts like Height, Width, Reference,
        ///     Growth Direction and internally builds another object of data structure
        ///     BarElementInfo just by performing mathematical calculations .
        /// </summary>
        /// <returns>Returns BarElementInfo</returns>
        /// <param name="NormalizedValue">Input Value for the BarChart</param>
        /// <param name="width">Width of the Control</param>
        /// <param name="height">Height of the Control</param>
        /// <param name="referencePoint">Refrerence Point</param>
        /// <param name="growthDirection">Growth Direction of Bar</param>
        /// <param name="bartype">Type of Bar</param>
        /// <param name="thickness">Thickness of BackgroundEllipse ,ValueEllipse Stroke thickness </param>
        /// <param name="isDesignMode">Flag to set the DesignTime Property</param>
        /// <param name="localCylinderInfo">Cylinder Info</param>
        public BarElementInfo Convert(
            double? NormalizedValue,
            double width,
            double height,
            ReferencePoint referencePoint,
            Direction growthDirection,
            BarType bartype,
            double thickness,
            bool isDesignMode,
            CylinderInfo localCylinderInfo)
        {
            double? normalizedValue = null;

            // In design mode the bound value is ignored and a fixed design-time value is drawn
            // instead, so the designer shows a bar even without data.
            if (isDesignMode)
            {
                normalizedValue = Constants.DesignTimeNormalizedValue;
            }
            else
            {
                normalizedValue = NormalizedValue;
            }

            // Only the enum's default value selects a middle origin; every other reference point
            // measures the bar from its starting edge.
            bool isMidOrigin = referencePoint == default(ReferencePoint) ? true : false;

            // Drawable length and breadth after the border and cap sizes are removed; they are
            // only assigned in the branch that has a value.
            double ratioWidth, ratioHeight, totalBorderThickness;

            // refValue receives the value ellipse width and eValue its height. The helpers take
            // them as ellipseWidth and ellipseHeight, while their own refValue parameter receives
            // the shifted value instead.
            double refValue = 0;

            double eValue = 0;

            double bEWidth = 0;

            double bEHeight = 0;

            // Both conditions are needed; a cylinder bar without a CylinderInfo keeps every
            // ellipse size at 0, and a non-cylinder bar always does, so the shared formulas below
            // lose their cap terms.
            if (bartype == BarType.CylinderBar && localCylinderInfo != null)
            {
                bEWidth = localCylinderInfo.BackgroundEllipseWidth;
                bEHeight = localCylinderInfo.BackgroundEllipseHeight;
                // Sizes of 1 or less count as no value ellipse. CylinderConverter stores 1 when
                // the border consumes the whole background ellipse, and the 0 here makes
                // GetOffsetSizes, GetMargin and CylinderMargin fall back to the background ellipse
                // size.
                eValue = localCylinderInfo.ValueEllipseHeight <= 1 ? 0 : localCylinderInfo.ValueEllipseHeight;
                refValue = localCylinderInfo.ValueEllipseWidth <= 1 ? 0 : localCylinderInfo.ValueEllipseWidth;
            }

            // A new object is built on every call, so each binding update gets a fresh instance.
            BarElementInfo barData = new BarElementInfo();

            // A null value hides the bar and leaves every size, margin and geometry on the
            // returned object at its default.
            if (!normalizedValue.HasValue)
            {
                barData.Visibility = Visibility.Hidden;
            }
            else
            {
                // Move the NormalizedValue to the range -0.5 -0.5
                var normalizedVal = isMidOrigin ? normalizedValue.Value - ReferenceRatio : normalizedValue.Value;

                // The border lies on both sides of each axis, so it is counted twice; thickness 2
                // removes 4 from each dimension.
                totalBorderThickness = thickness * 2;
                
                // Must run first: ratioWidth and ratioHeight feed every later sizing and geometry
                // step.
                GetOffsetSizes(width, height, growthDirection, bartype, out ratioWidth, out ratioHeight, totalBorderThickness, refValue, eValue, bEHeight, bEWidth);

                // Both the raw value and the shifted value are passed; the origin decides which
                // one sizes the bar.
                SetBarElementInfo(
                    normalizedValue.Value,
                    width,
                    height,
                    growthDirection,
                    ratioWidth,
                    ratioHeight,
                    barData,
                    isMidOrigin,
                    thickness,
                    bartype,
                    refValue,
                    eValue,
                    normalizedVal,
                    bEWidth,
                    bEHeight);

                // A zero or negative size hides the bar. For a non-cylinder bar with a middle
                // origin, a value of exactly 0.5 shifts to 0 and gives height 0; with an edge
                // origin, a value of 0 or below does the same.
                if (barData.Height <= 0 || barData.Width <= 0)
                {
                    barData.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Cylinder bars get cap margins and outline lines instead of rectangles, so
                    // FullSizeGeometryRect and the geometry rectangles keep their defaults for
                    // them.
                    if (bartype == BarType.CylinderBar)
                    {
                        CylinderMargin(
                            normalizedValue.Value,
                            isMidOrigin,
                            growthDirection,
                            bartype,
                            thickness,
                            ratioWidth,
                            ratioHeight,
                            barData,
                            width,
                            height,
                            refValue,
                            eValue,
                            normalizedVal,
                            bEHeight,
                            bEWidth);
                    }
                    else
                    {
                        // The full rectangle is the whole drawable area, offset by one border
                        // thickness from the control's top-left corner.
                        barData.FullSizeGeometryRect = new Rect(
                                                            thickness,
                                                            thickness,
                                                            ratioWidth,
                                                            ratioHeight);

                        SetGeometryRect(
                            width,
                            height,
                            growthDirection,
                            ratioWidth,
                            ratioHeight,
                            barData,
                            isMidOrigin,
                            thickness,
                            normalizedVal);
                    }
                }
            }

            return barData;
        }

        /// <summary>
        /// Computes the drawable length and breadth. Cylinder bars lose the border on the cross
        /// axis only. Along the growth axis they lose the border plus one value cap, or only the
        /// background ellipse size when there is no value ellipse.
        /// </summary>
        private void GetOffsetSizes(double width, double height, Direction growthDirection, BarType bartype, out double ratioWidth, out double ratioHeight, double totalBorderThickness, double ellipseWidth, double ellipseHeight, double backgroundEllipseHeight, double backgroundEllipseWidth)
        {
            if (bartype == BarType.CylinderBar)
            {
                switch (growthDirection)
                {
                    case Direction.Up:
                    case Direction.Down:
                        ratioWidth = width - totalBorderThickness;
                        // With no value ellipse, the background ellipse size replaces both the
                        // border and the cap along the growth axis.
                        if (ellipseHeight <= 0)
                        {
                            ratioHeight = height - backgroundEllipseHeight;
                        }
                        else
                        {
                            ratioHeight = height - totalBorderThickness - ellipseHeight;
                        }

                        break;
                    case Direction.Left:
                    case Direction.Right:
                    // Any direction other than Up or Down is treated as horizontal growth.
                    default:
                        ratioHeight = height - totalBorderThickness;
                        if (ellipseWidth <= 0)
                        {
                            ratioWidth = width - backgroundEllipseWidth;
                        }
                        else
                        {
                            ratioWidth = width - totalBorderThickness - ellipseWidth;
                        }

                        break;
                }
            }
            else
            {
                // Non-cylinder bars have no caps, so only the border is removed; 100 by 200 with
                // thickness 2 gives 96 by 196.
                ratioWidth = width - totalBorderThickness;
                ratioHeight = height - totalBorderThickness;
            }
        }

        /// <summary>
        /// Places the two value-ellipse caps of a cylinder bar at the ends of the value body, as
        /// margins from the edge the bar grows from. It relies on barData.Height and Width already
        /// set by SetBarElementInfo, and its refValue parameter is the value shifted by the middle
        /// origin.
        /// </summary>
        private void CylinderMargin(
            double normalizedValue,
            bool refPoint,
            Direction growthDirection,
            BarType bartype,
            double thickness,
            double ratioWidth,
            double ratioHeight,
            BarElementInfo barData,
            double controlWidth,
            double controlHeight,
            double ellipseWidth,
            double ellipseHeight,
            double refValue,
            double backgroundEllipseHeight,
            double backgroundEllipseWidth)
        {
            // The outline lines are set first; they read the same bar size but set no margins.
            SetLineXYLocations(
                refPoint,
                growthDirection,
                thickness,
                barData,
                controlWidth,
                controlHeight,
                ellipseWidth,
                ellipseHeight,
                refValue,
                ratioWidth,
                ratioHeight,
                backgroundEllipseHeight,
                backgroundEllipseWidth);

            // Middle origin: one cap sits across the centre line and the other at the far end of
            // the body, on the side chosen by the sign of the shifted value.
            if (refPoint)
            {
                double upperCylinderMargin = 0;

                // Offset from the anchored edge at which a cap centred on the middle line begins
                // its outer side; control height 200 with a 10-high cap gives 105.
                double lowerCylinderMargin = (controlHeight + ellipseHeight) / 2;

                // The same offset for horizontal growth, using the control width and cap width.
                double ValueCylinderMargin = (controlWidth + ellipseWidth) / 2;

                double ValueCylinderSize = barData.Height;

                double valueCylinderBarThickness = barData.Width;

                switch (growthDirection)
                {
                    case Direction.Up:
                        // Example for Up with height 200, thickness 2, cap 10 and value 0.8:
                        // ratioHeight is 186 and the bar height is 0.3*186+10 = 65.8. This gives
                        // 105+65.8-20 = 150.8, so the caps sit at 95..105 and 150.8..160.8 from
                        // the bottom. For value 0.2 it gives 105-65.8 = 39.2, the far end below
                        // the middle.
                        upperCylinderMargin = refValue > 0 ?
                                        lowerCylinderMargin + ValueCylinderSize - (ellipseHeight * 2) :
                                        lowerCylinderMargin - ValueCylinderSize;

                        // The two branches swap the assignments, so UpperCylinderMargin is always
                        // the cap nearer the top of the control.
                        if (refValue > 0)
                        {
                            barData.UpperCylinderMargin = new Thickness(0, 0, 0, upperCylinderMargin);
                            barData.LowerCylinderMargin = new Thickness(0, 0, 0, lowerCylinderMargin - ellipseHeight);
                        }
                        else
                        {
                            barData.UpperCylinderMargin = new Thickness(0, 0, 0, lowerCylinderMargin - ellipseHeight);
                            barData.LowerCylinderMargin = new Thickness(0, 0, 0, upperCylinderMargin);
                        }

                        break;
                    case Direction.Down:
                        // Same arithmetic as Up but measured from the top. A positive shifted
                        // value now extends downward, so the centre cap is the upper one.
                        upperCylinderMargin = refValue > 0 ?
                                                lowerCylinderMargin + ValueCylinderSize - (ellipseHeight * 2) :
                                                lowerCylinderMargin - ValueCylinderSize;

                        if (refValue > 0)
                        {
                            barData.UpperCylinderMargin = new System.Windows.Thickness(0, lowerCylinderMargin - ellipseHeight, 0, 0);
                            barData.LowerCylinderMargin = new System.Windows.Thickness(0, upperCylinderMargin, 0, 0);
                        }
                        else
                        {
                            barData.UpperCylinderMargin = new System.Windows.Thickness(0, upperCylinderMargin, 0, 0);
                            barData.LowerCylinderMargin = new System.Windows.Thickness(0, lowerCylinderMargin - ellipseHeight, 0, 0);
                        }

                        break;
                    case Direction.Left:
                        // Horizontal cases repeat the vertical arithmetic with widths. In both
                        // Left and Right, UpperCylinderMargin ends up as the cap nearer the right
                        // edge.
                        upperCylinderMargin = refValue > 0 ?
                                                ValueCylinderMargin + valueCylinderBarThickness - (ellipseWidth * 2) :
                                                ValueCylinderMargin - valueCylinderBarThickness;

                        if (refValue > 0)
                        {
                            barData.UpperCylinderMargin = new System.Windows.Thickness(0, 0, ValueCylinderMargin - ellipseWidth, 0);
                            barData.LowerCylinderMargin = new System.Windows.Thickness(0, 0, upperCylinderMargin, 0);
                        }
                        else
                        {
                            barData.UpperCylinderMargin = new System.Windows.Thickness(0, 0, upperCylinderMargin, 0);
                            barData.LowerCylinderMargin = new System.Windows.Thickness(0, 0, ValueCylinderMargin - ellipseWidth, 0);
                        }

                        break;
                    case Direction.Right:
                    default:
                        upperCylinderMargin = refValue > 0 ?
                                                ValueCylinderMargin + valueCylinderBarThickness - (ellipseWidth * 2) :
                                                ValueCylinderMargin - valueCylinderBarThickness;

                        if (refValue > 0)
                        {
                            barData.UpperCylinderMargin = new System.Windows.Thickness(upperCylinderMargin, 0, 0, 0);
                            barData.LowerCylinderMargin = new System.Windows.Thickness(ValueCylinderMargin - ellipseWidth, 0, 0, 0);
                        }
                        else
                        {
                            barData.UpperCylinderMargin = new System.Windows.Thickness(ValueCylinderMargin - ellipseWidth, 0, 0, 0);
                            barData.LowerCylinderMargin = new System.Windows.Thickness(upperCylinderMargin, 0, 0, 0);
                        }

                        break;
                }
            }
            else
            {
                // Edge origin: one cap sits at the body's starting margin and the other at its far
                // end.
                double leftThickness = 0;

                double rightThickness = 0;

                double hieghtValue;
                
                var widthValue = thickness;

                // Without a value ellipse the body starts at half the background ellipse, matching
                // GetMargin, so both offsets use that amount instead of the border thickness.
                if (ellipseHeight <= 0 || ellipseWidth <= 0)
                {
                    hieghtValue = (backgroundEllipseHeight / 2) + (barData.Height - ellipseHeight);
                    rightThickness = (backgroundEllipseWidth / 2) + (barData.Width - ellipseWidth);

                    if (growthDirection == Direction.Up || growthDirection == Direction.Down)
                    {
                        widthValue = (backgroundEllipseHeight / 2);
                    }
                    else
                    {
                        widthValue = (backgroundEllipseWidth / 2);
                    }
                }
                else
                {
                    // Far cap offset = border + body length - cap size. With thickness 2, cap 10,
                    // height 200 and value 0.5, ratioHeight is 186 and the body is 103, giving 95.
                    // The caps then occupy 2..12 and 95..105 from the bottom.
                    hieghtValue = barData.Height + widthValue - ellipseHeight;

                    rightThickness = barData.Width + widthValue - ellipseWidth;
                }

                // Up and Left anchor to the bottom and right edges, and Down and Right to the top
                // and left edges, matching the margins SetBarElementInfo gives the body.
                switch (growthDirection)
                {
                    case Direction.Up:
                        barData.UpperCylinderMargin = new Thickness(0, 0, 0, hieghtValue );
                        barData.LowerCylinderMargin = new Thickness(0, 0, 0, widthValue);
                        break;
                    case Direction.Down:
                        barData.UpperCylinderMargin = new Thickness(0, widthValue, 0, 0);
                        barData.LowerCylinderMargin = new Thickness(0, hieghtValue, 0, 0);
                        break;
                    case Direction.Left:
                        barData.UpperCylinderMargin = new Thickness(0, 0, widthValue, 0);
                        barData.LowerCylinderMargin = new Thickness(0, 0, rightThickness , 0);
                        break;
                    case Direction.Right:
                    default:
                        barData.UpperCylinderMargin = new Thickness(rightThickness, 0, 0, 0);
                        barData.LowerCylinderMargin = new Thickness(widthValue, 0, 0, 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the two straight outline lines along the value body's long sides, running between
        /// the centres of its two caps. The lines sit one border thickness in from each cross-axis
        /// edge. They start on the middle line for a middle origin, or half a background ellipse
        /// from the anchored edge otherwise. Their end is moved by the body length minus one cap.
        /// </summary>
        private void SetLineXYLocations(bool refPoint, Direction growthDirection, double thickness, BarElementInfo barData, double controlWidth, double controlHeight, double ellipseWidth, double ellipseHeight, double refValue, double ratioWidth, double ratioHeight, double backgroundEllipseHeight, double backgroundEllipseWidth)
        {
            // The body size from SetBarElementInfo sets the line length: Height for vertical
            // growth, Width for horizontal growth.
            double valueThickness = barData.Height;
            double valueWidth = barData.Width;

            // Half the background ellipse is where an edge-origin body's first cap is centred.
            double eWidthValue = backgroundEllipseWidth / 2;
            double eHeightValue = backgroundEllipseHeight / 2;

            double location;
            bool byCalcForPositive;

            switch (growthDirection)
            {
                case Direction.Up:
                    barData.ValueLine1X1 = thickness;
                    barData.ValueLine1X2 = thickness;
                    barData.ValueLine2X1 = controlWidth - thickness;
                    barData.ValueLine2X2 = barData.ValueLine2X1;
                    barData.ValueLine1Y1 = refPoint ? controlHeight / 2 : controlHeight - eHeightValue;
                    barData.ValueLine2Y1 = barData.ValueLine1Y1;
                    // For Up a positive shifted value grows toward smaller Y, so
                    // getLineLocationChange subtracts. Down and Right invert this test because
                    // their positive direction increases the coordinate.
                    byCalcForPositive = refValue > 0;
                    location = getLineLocationChange(controlHeight, ellipseHeight, valueThickness, byCalcForPositive);
                    // Edge origin example: body height 103 and cap 10 put the end 93 above the
                    // start.
                    barData.ValueLine1Y2 = refPoint ? location : controlHeight - eHeightValue - (valueThickness - ellipseHeight);
                    barData.ValueLine2Y2 = barData.ValueLine1Y2;
                    break;
                case Direction.Down:
                    barData.ValueLine1X1 = thickness;
                    barData.ValueLine1X2 = thickness;
                    barData.ValueLine2X1 = controlWidth - thickness;
                    barData.ValueLine2X2 = barData.ValueLine2X1;
                    barData.ValueLine1Y1 = refPoint ? controlHeight / 2 : eHeightValue;
                    barData.ValueLine2Y1 = barData.ValueLine1Y1;
                    byCalcForPositive = refValue < 0;
                    location = getLineLocationChange(controlHeight, ellipseHeight, valueThickness, byCalcForPositive);
                    barData.ValueLine1Y2 = refPoint ? location : eHeightValue + (valueThickness - ellipseHeight);
                    barData.ValueLine2Y2 = barData.ValueLine1Y2;
                    break;
                case Direction.Left:
                    barData.ValueLine1Y1 = thickness;
                    barData.ValueLine1Y2 = thickness;
                    barData.ValueLine2Y1 = controlHeight - thickness;
                    barData.ValueLine2Y2 = barData.ValueLine2Y1;
                    // For horizontal growth the X coordinates move and Y stays at the borders;
                    // ValueLine2X1 is computed first and copied to ValueLine1X1.
                    barData.ValueLine2X1 = refPoint ? controlWidth / 2 : controlWidth - eWidthValue;
                    barData.ValueLine1X1 = barData.ValueLine2X1;
                    byCalcForPositive = refValue > 0;
                    location = getLineLocationChange(controlWidth, ellipseWidth, valueWidth, byCalcForPositive);
                    barData.ValueLine1X2 = refPoint ? location : controlWidth - eWidthValue - (valueWidth - ellipseWidth);
                    barData.ValueLine2X2 = barData.ValueLine1X2;
                    break;
                case Direction.Right:
                default:
                    barData.ValueLine1Y1 = thickness;
                    barData.ValueLine1Y2 = thickness;
                    barData.ValueLine2Y1 = controlHeight - thickness;
                    barData.ValueLine2Y2 = barData.ValueLine2Y1;
                    barData.ValueLine2X1 = refPoint ? controlWidth / 2 : eWidthValue;
                    barData.ValueLine1X1 = barData.ValueLine2X1;
                    byCalcForPositive = refValue < 0;
                    location = getLineLocationChange(controlWidth, ellipseWidth, valueWidth, byCalcForPositive);
                    barData.ValueLine1X2 = refPoint ? location : eWidthValue + (valueWidth - ellipseWidth);
                    barData.ValueLine2X2 = barData.ValueLine1X2;
                    break;
            }
        }

        /// <summary>
        /// Returns the end coordinate measured from the middle: half the control size, moved by the
        /// body length minus one cap. It moves backward when positiveDirection is true and forward
        /// otherwise; size 200, cap 10 and body 65.8 give 44.2 or 155.8.
        /// </summary>
        double getLineLocationChange(double controlSize, double ellipseSize, double valueSize, bool positiveDirection)
        {
            double result;
            if (positiveDirection)
            {
                result = (controlSize / 2) - (valueSize - ellipseSize);
            }
            else
            {
                result = (controlSize / 2) + (valueSize - ellipseSize);
            }

            return result;
        }

        /// <summary>
        /// Sizes the value body and sets its margin from the anchored edge. With a middle origin
        /// the length is the absolute shifted value times the drawable length, so 0.8 and 0.2 both
        /// give 0.3 of it, and CalculateMargin places it on the correct side of the centre. With an
        /// edge origin it is the raw value times the drawable length. Cylinder bars add one cap
        /// size to the length, and the cross dimension is the full drawable breadth.
        /// </summary>
        private void SetBarElementInfo(double normalizedValue, double width, double height, 
                                       Direction growthDirection, double ratioWidth, 
                                       double ratioHeight, BarElementInfo barData, 
                                       bool refPoint, double thickness, BarType bartype,
                                       double ellipseWidth, double ellipseHeight, 
                                       double refValue, double backgroundEllipseWidth, double backgroundEllipseHeight)
        {
            double marginValue;

            switch (growthDirection)
            {
                case Direction.Up:
                    // Example with height 200, thickness 2, a non-cylinder bar and value 0.8: a
                    // middle origin gives 0.3*196 = 58.8, and an edge origin gives 0.8*196 =
                    // 156.8.
                    barData.Height = refPoint ? (Math.Abs(refValue) * ratioHeight) + ellipseHeight : normalizedValue * ratioHeight + ellipseHeight;
                    barData.Width = ratioWidth;
                    // The margin goes on the bottom because Up bars grow from the bottom edge, or
                    // upward from the centre.
                    marginValue = refPoint ? CalculateMargin(refValue, height, ellipseHeight, barData.Height) : GetMargin(thickness, bartype, ellipseHeight, backgroundEllipseHeight); 
                    barData.Margin = new Thickness(0, 0, 0, marginValue);
                    break;
                case Direction.Down:
                    barData.Height = refPoint ? (Math.Abs(refValue) * ratioHeight) + ellipseHeight : normalizedValue * ratioHeight + ellipseHeight;
                    barData.Width = ratioWidth;
                    marginValue = refPoint ? CalculateMargin(refValue, height, ellipseHeight, barData.Height) : GetMargin(thickness, bartype, ellipseHeight, backgroundEllipseHeight);
                    barData.Margin = new Thickness(0, marginValue, 0, 0);
                    break;
                case Direction.Left:
                    barData.Width = refPoint ? (Math.Abs(refValue) * ratioWidth) + ellipseWidth : normalizedValue * ratioWidth + ellipseWidth;
                    barData.Height = ratioHeight;
                    marginValue = refPoint ? CalculateMargin(refValue, width, ellipseWidth, barData.Width) : GetMargin(thickness, bartype, ellipseWidth, backgroundEllipseWidth);
                    barData.Margin = new Thickness(0, 0, marginValue, 0);
                    break;
                case Direction.Right:
                default:
                    barData.Width = refPoint ? (Math.Abs(refValue) * ratioWidth) + ellipseWidth : normalizedValue * ratioWidth + ellipseWidth;
                    barData.Height = ratioHeight;
                    marginValue = refPoint ? CalculateMargin(refValue, width, ellipseWidth, barData.Width) : GetMargin(thickness, bartype, ellipseWidth, backgroundEllipseWidth);
                    barData.Margin = new Thickness(marginValue, 0, 0, 0);
                    break;
            }
        }

        /// <summary>
        /// Gives the edge-origin offset of the body from its anchored edge: half the background
        /// ellipse for a cylinder without a value ellipse, otherwise the border thickness.
        /// </summary>
        private double GetMargin(double thickness, BarType bartype, double ellipseSize, double backgroundEllipseWidthOrHeight)
        {
            double result;
            // The bartype check keeps a non-cylinder bar, whose ellipse size is always 0, on the
            // border thickness.
            if (ellipseSize <= 0 && bartype == BarType.CylinderBar)
            {
                result = backgroundEllipseWidthOrHeight / 2;
            }
            else
            {
                result = thickness;
            }
            return result;
        }

        /// <summary>
        /// Sets the rectangles covering the drawable area the bar does not fill, for non-cylinder
        /// bars. With an edge origin only UpperGeometryRect is used and LowerGeometryRect is
        /// emptied. With a middle origin, Upper and Lower cover the parts on either side of the bar
        /// and the centre line.
        /// </summary>
        private void SetGeometryRect(double width, double height, 
                                     Direction growthDirection, double ratioWidth,
                                     double ratioHeight, BarElementInfo barData,
                                     bool refPoint, double thickness, double refValue)
        {
            switch (growthDirection)
            {
                case Direction.Up:
                    if (refPoint)
                    {
                        // Example with height 200, thickness 2 and value 0.8 (shifted 0.3, bar
                        // 58.8): Upper starts at y 2 with height 98-58.8 = 39.2, ending where the
                        // bar starts at 41.2, and Lower covers from the centre at 100 down. Rect
                        // needs a non-negative height, which holds for values from 0 to 1.
                        barData.UpperGeometryRect = refValue > 0
                                                        ? new Rect(thickness, thickness, width, ratioHeight / 2 - barData.Height)
                                                        : new Rect(thickness, thickness, width, ratioHeight / 2);

                        barData.LowerGeometryRect = refValue > 0
                                                        ? new Rect(thickness, height / 2, width, ratioHeight / 2 + thickness)
                                                        : new Rect(thickness, (height / 2) + barData.Height, width, ratioHeight);
                    }
                    else
                    {
                        // No second rectangle is needed when the bar starts at an edge.
                        barData.LowerGeometryRect = new Rect(0, 0, 0, 0);

                        // The empty part is what lies above the bar: 196-156.8 = 39.2 for value
                        // 0.8 with height 200 and thickness 2.
                        barData.UpperGeometryRect = new Rect(
                                                        thickness,
                                                        thickness,
                                                        ratioWidth,
                                                        ratioHeight - barData.Height);
                    }

                    break;
                case Direction.Down:
                    if (refPoint)
                    {
                        barData.UpperGeometryRect = refValue > 0
                                                        ? new Rect(thickness, thickness, width, ratioHeight / 2)
                                                        : new Rect(thickness, thickness, width, ratioHeight / 2 - barData.Height);

                        barData.LowerGeometryRect = refValue > 0
                                                        ? new Rect(thickness, (height / 2) + barData.Height, width, ratioHeight)
                                                        : new Rect(thickness, height / 2, width, ratioHeight / 2 + thickness);
                    }
                    else
                    {
                        barData.LowerGeometryRect = new Rect(0, 0, 0, 0);

                        // For Down the empty part begins one border plus the bar length below the
                        // top.
                        barData.UpperGeometryRect = new Rect(
                                                        thickness,
                                                        thickness + barData.Height,
                                                        ratioWidth,
                                                        ratioHeight);
                    }

                    break;
                case Direction.Left:
                    if (refPoint)
                    {
                        // Horizontal middle-origin rectangles mirror the vertical ones using
                        // widths. For Left a positive value puts the bar left of the centre, so
                        // Upper shrinks by the bar width.
                        barData.UpperGeometryRect = refValue > 0
                                                        ? new Rect(thickness, thickness, (ratioWidth / 2) - barData.Width, height)
                                                        : new Rect(thickness, thickness, ratioWidth / 2, height);

                        barData.LowerGeometryRect = refValue > 0
                                                        ? new Rect(width / 2, thickness, ratioWidth / 2, height)
                                                        : new Rect((width / 2) + barData.Width, thickness, ratioWidth / 2, height);
                    }
                    else
                    {
                        barData.LowerGeometryRect = new Rect(0, 0, 0, 0);

                        barData.UpperGeometryRect = new Rect(
                                                        thickness,
                                                        thickness,
                                                        ratioWidth - barData.Width,
                                                        ratioHeight);
                    }

                    break;
                case Direction.Right:
                default:
                    if (refPoint)
                    {
                        barData.UpperGeometryRect = refValue > 0
                                                        ? new Rect(thickness, thickness, ratioWidth / 2, height)
                                                        : new Rect(thickness, thickness, (ratioWidth / 2) - barData.Width, height);

                        barData.LowerGeometryRect = refValue > 0
                                                        ? new Rect((width / 2) + barData.Width, thickness, ratioWidth / 2, height)
                                                        : new Rect(width / 2, thickness, ratioWidth / 2, height);
                    }
                    else
                    {
                        barData.LowerGeometryRect = new Rect(0, 0, 0, 0);

                        // For Right the empty part begins one border plus the bar width from the
                        // left.
                        barData.UpperGeometryRect = new Rect(
                                                        thickness + barData.Width,
                                                        thickness,
                                                        ratioWidth,
                                                        ratioHeight);
                    }

                    break;
            }
        }

        /// <summary>
        /// Margin of a middle-origin body from its anchored edge. A positive shifted value starts
        /// at the centre less half a cap, e.g. (200-10)/2 = 95. A negative one ends at the centre
        /// plus half a cap, so it starts its length before that, e.g. (200+10)/2-65.8 = 39.2.
        /// </summary>
        private static double CalculateMargin(double refValue, double sizeValue, double ellipseSize, double barData)
        {
            double result;
            if (refValue > 0)
            {
                result = (sizeValue - ellipseSize) / 2;
            }
            else
            {
                result = ((sizeValue + ellipseSize) / 2) - barData;
            }

            return result;
        }

        /// <summary>
        /// Converts back the values back to ViewModel
        /// </summary>
        /// <returns>Not Implemented. Hence returns null.</returns>
        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            CultureInfo culture)
            {
                // Always null: the converter only computes values for the target and passes
                // nothing back to the bound sources.
                return null;
            }
        #endregion Interface Implementations
    }
}
