namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    using System;
    using System.Windows.Media;
    using System.Windows;
    using System.Windows.Input;
    using Resources=global::Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources;

    /// <summary>
    /// This is a class containing all the constant values required by the Graph Controls.
    /// </summary>
    public static class Constants
    {
        #region Public Fields / Constants

        /// <summary>
        /// The Arc Segment Type.
        /// </summary>
        public const string ArcSegmentType = "ArcSegment";

        /// <summary>
        /// The Line Segment Type.
        /// </summary>
        public const string LineSegmentType = "LineSegment";

        /// <summary>
        /// The Bezier Segment Type.
        /// </summary>
        public const string BezierSegmentType = "BezierSegment";

        /// <summary>
        /// The PolyLine Segment Type.
        /// </summary>
        public const string PolyLineSegmentType = "PolyLineSegment";

        /// <summary>
        /// The PolyBezier Segment Type.
        /// </summary> 
        public const string PolyBezierSegmentType = "PolyBezierSegment";

        /// <summary>
        /// The Quadratic Bezier Segment Type.
        /// </summary>
        public const string QuadraticBezierSegmentType = "QuadraticBezierSegment";

        /// <summary>
        /// The PolyQuadraticBezierSegmentType Segment Type.
        /// </summary>
        public const string PolyQuadraticBezierSegmentType = "PolyQuadraticBezierSegment";

        /// <summary>
        /// The precision margin used in Arc Calculation for Path UC
        /// </summary>
        public const double ArcCalculationPrecisionMargin = 0.0000001;

        /// <summary>
        /// Line size text for line context menu item
        /// </summary>
        public const string IPCSLineLineSizeText = "Line Size";

        /// <summary>
        /// Name of the LineStyle property.
        /// </summary>
        public const string LineStylePropertyName = "LineStyle";

        /// <summary>
        /// Name of the StrokeThickness property.
        /// </summary>
        public const string StrokeThicknessPropertyName = "StrokeThickness";
        #region Constants For Text and Title Placement - CS 3000 or iPCS

        /// <summary>
        /// Name of the Graph Container in Xaml is "elementsGraphContainer".
        /// </summary>
        public const string GraphContainerName = "elementsGraphContainer";

        /// <summary>
        /// Name of the Graph Title in Xaml is "titleBox".
        /// </summary>
        public const string TitleElementName = "titleBox";

        /// <summary>
        /// Constant Horizontal alignment name left by 1 TCL.
        /// </summary>
        public const string PDCharCS3000AlignmentNameLeft = "Left";

        /// <summary>
        /// Constant Horizontal alignment name Center  by 1 TCL.
        /// </summary>
        public const string PDCharCS3000AlignmentNameCenter = "Center";

        /// <summary>
        /// Constant Horizontal alignment name Right  by 1 TCL.
        /// </summary>
        public const string PDCharCS3000AlignmentNameRight = "Right";

        /// <summary>
        /// Constant Horizontal alignment name Left by 1 TCL.
        /// </summary>
        public const string PDCharIPCSAlignmentNameLeft = "Left";

        /// <summary>
        /// Constant Horizontal alignment name Left-Tight by 1 TCL.
        /// </summary>
        public const string PDCharIPCSAlignmentNameLeftTight = "LeftTight";

        /// <summary>
        /// Constant Horizontal alignment name Center by 1 TCL.
        /// </summary>
        public const string PDCharIPCSAlignmentNameCenter = "Center";

        /// <summary>
        /// Constant Horizontal alignment name Right by 1 TCL.
        /// </summary>
        public const string PDCharIPCSAlignmentNameRight = "Right";

        /// <summary>
        /// Constant Horizontal alignment name Right-Tight by 1 TCL.
        /// </summary>
        public const string PDCharIPCSAlignmentNameRightTight = "RightTight";

        /// <summary>
        /// Constant Horizontal alignment name Compact Center by 1 TCL.
        /// </summary>
        public const string PDCharIPCSAlignmentNameCompactCenter = "CompactCenter";

        /// <summary>
        /// Constant Horizontal alignment name Distributed by 1 TCL.
        /// </summary>
        public const string PDCharIPCSAlignmentNameDistributed = "Distributed";
        #endregion

        #region Bounds and Limits
        /// <summary>
        /// NaN is the constant value given to the properties when their value
        /// is not set.
        /// </summary>
        public static readonly double DoubleUnsetValue = Double.NaN;

        /// <summary>
        /// The Upper Bound Limit. It is used to check bounds while loading.
        /// </summary>
        public static readonly double HighLimitBound = 999999999999999.0;

        /// <summary>
        /// The Lower Bound Limit. It is used to check bounds while loading.
        /// </summary>
        public static readonly double LowLimitBound = -999999999999999.0;

        /// <summary>
        /// The Minimum Location in view.
        /// </summary>
        public static readonly double MinLocation = -5000.0;

        /// <summary>
        /// The Maximum Location in view.
        /// </summary>
        public static readonly double MaxLocation = 3686400.0 ;

        /// <summary>
        /// The Minimum size allowed on screen.
        /// </summary>
        public static readonly double MinSize = 2.0;

        /// <summary>
        /// The Maximum size allowed on screen.
        /// </summary>
        public static readonly double MaxSize = 3686400.0;
        #endregion /* bounds and limits */

        #region Value Relevant Constants

        /// <summary>
        /// The maximum length limit for string format 
        /// by default both are set to same as format design for DotNET 
        /// </summary>
        public static readonly int SystemHexFormatLengthMax = 16;

        /// <summary>
        /// The normalized value to start the graph with at design time.
        /// </summary>
        public static readonly double DesignTimeNormalizedValue = 0.8;

        /// <summary>
        /// The normalized value to show the graph with at design time.
        /// </summary>
        public static readonly double DesignTimeNormalizedValueAlternate = 0.2;

        /// <summary>
        /// The exact number of decimal places that will be set by default.
        /// </summary>
        public static readonly int NumberOfDigitDefault = 7;

        #endregion /* value relevant constants */

        #region UI Element Relevant Constants

        /// <summary>
        /// The minimum font size that can be set for any UI element.
        /// </summary>
        public static readonly double MinFontSize = 1.0;

        /// <summary>
        /// The maximum font size that can be set for any UI element.
        /// </summary>
        public static readonly double MaxFontSize = 1600.0;
 
        /// <summary>
        /// The multiplication factor used in calculating the width 
        /// and height of the text control.
        /// </summary>
        public static readonly double PercentageWidthHeight = 0.1;
        #endregion /* UI element relevant constants */

        #region TextList Control Constants

        /// <summary>
        /// The maximum comment length.
        /// </summary>
        public static readonly int MaxCommentLength = 128;
        #endregion /* TextList Control Constants */
        #region Numeric Control Constants

        /// <summary>
        /// The percentage engineer unit.
        /// </summary>
        public static readonly string PercentageEngineerUnit = "%";
#endregion /* Numeric Control Constants */

        #region Bar Graph - Border Constants
        /// <summary>
        /// The minimum border thickness that can be applied.
        /// </summary>
        public static readonly double MinBorderThickness = 0.0;

        /// <summary>
        /// The maximum border thickness that can be applied.
        /// </summary>
        public static readonly double MaxBorderThickness = 48.0;
        #endregion /* Bar Graph - Border Constants */

        #region Bar Graph - Line Style Constants
        /// <summary>
        /// The minimum line thickness that can be applied.
        /// </summary>
        public static readonly double MinLineThickness = 1.0;

        /// <summary>
        /// The maximum line thickness that can be applied.
        /// </summary>
        public static readonly double MaxLineThickness = 48.0;
        #endregion /* Bar Graph - Line Style Constants */

        #region Group Box Constants
        /// <summary>
        /// The maximum length limit for string
        /// </summary>
        public static readonly int MaxStringLength = 128;
        #endregion /* Group box Constants */

        #region Axis UI Element Relevant Constants

        /// <summary>
        /// The minimum number of divisions that are allowed for an axis.
        /// </summary>
        public static readonly int MinAxisDivisionCount = 1;

        /// <summary>
        /// The maximum number of divisions that are allowed for an axis.
        /// </summary>
        public static readonly int MaxAxisDivisionCount = 60;
        #endregion /* axis UI element relevant constants */

        #region Graph Relevant Constants

        /// <summary>
        /// The minimum amount of data definiton. 
        /// UDLST and UDLSS graphs need to have minimum one DD while UDLSD and LC need zero DD.
        /// </summary>
        public static readonly int MinDataDefinitionCount = 0;

        /// <summary>
        /// The maximum count of data changes that can be registered and tracted.
        /// </summary>
        public static readonly int MaxDataDefinitionCount = 60;

        /// <summary>
        /// Series start index for two dimension graphs
        /// </summary>
        public static readonly int MinTwoDimensionCount = 1;

        /// <summary>
        /// Minimum series count of a multi-series graph control.
        /// SI 0 means UDLSD or LC graph with no series at all.
        /// </summary>
        public static readonly int MinSeriesCount = 0;

        /// <summary>
        /// The maximum series count of a multi-series graph control.
        /// </summary>
        public static readonly int MaxSeriesCount = 3;

        /// <summary>
        /// The minimum size for UI elements of a graph.
        /// </summary>
        public static readonly double MinGraphElementSize = 1.0;

        /// <summary>
        /// The minimum location that any element of a graph can have.
        /// </summary>
        public static readonly double MinGraphElementLocation = 0.0;

        /// <summary>
        /// The minimum control size.
        /// </summary>
        public static readonly double MinControlArea = 0.0;

        /// <summary>
        /// The minimum margin that a text can have.
        /// </summary>
        public static readonly double MinTextMargin = 0.0;

        /// <summary>
        /// This is a constant value the designer takes into account while calculations.
        /// </summary>
        public static readonly double PrecisionErrorMargin = 1E-12;
        #endregion /* graph relevant constants */
        #region Default Graph Control Constants

        /// <summary>
        /// The default value for AllowValueChanged.
        /// </summary>
        public static readonly bool DefaultAllowValueChanged = true;

        /// <summary>
        /// The default value for ShowGraphAreaOnly.
        /// </summary>
        public static readonly bool DefaultShowGraphAreaOnly = false;

        /// <summary>
        /// The default size for control area in the designer.
        /// </summary>
        public static readonly double DefaultGraphControlSize = 300.0;
        #endregion /* designer constants */

        #region Generic Defaults

        /// <summary>
        /// The default value of opacity.
        /// </summary>
        public static readonly double DefaultOpacity = 1.0;

        /// <summary>
        /// The default value of thickness.
        /// </summary>
        public static readonly double DefaultThickness = 1.0;

        /// <summary>
        /// The default value of Division Count.
        /// </summary>
        public static readonly int DefaultAxisDivisionCount = 1;

        /// <summary>
        /// The default round corner value of graphs.
        /// </summary>
        public static readonly RoundCorner DefaultRoundCorner = RoundCorner.None;

        /// <summary>
        /// The default show grid lines value for graphs.
        /// </summary>
        public static readonly ShowGridLines DefaultShowGridLines = ShowGridLines.Both;

        /// <summary>
        /// The default brush stroke _value for graphs.
        /// </summary>
        public static readonly Brush DefaultBrushStroke = Brushes.White;

        /// <summary>
        /// The default background _value for graphs.
        /// </summary>
        public static readonly Brush DefaultBackgroundBrush = Brushes.Transparent;

        /// <summary>
        /// The default line style for graph.
        /// </summary>
        public static readonly LineStyle DefaultLineStyle = LineStyle.Solid;

        /// <summary>
        /// The default border thickness.
        /// </summary>
        public static readonly Thickness DefaultBorderThickness = new Thickness(1.0);

        /// <summary>
        /// The default border thickness for Bar Graph Frame.
        /// </summary>
        public static readonly Thickness DefaultProcessDataBorderThickness = new Thickness(0.0, 0.0, 0.0, 0.0);
        #endregion /* generic defaults */

        #region Flash Properties - Default Values

        /// <summary>
        /// The default Enabled state.
        /// </summary>
        public static readonly bool DefaultFlashEnabled = true;

        /// <summary>
        /// The default value to enabled Flashing.
        /// </summary>
        public static readonly bool DefaultFlashOn = false;

        /// <summary>
        /// The default value to set Flashing speed.
        /// </summary>
        public static readonly double DefaultFlashSpeed = 1000;

        /// <summary>
        /// The default value to set Flashing time.
        /// </summary>
        public static readonly double DefaultFlashTime = 0;
        #endregion /* flash properties - default values */

        #region Shadow Properties - Default Values

        /// <summary>
        /// The default value of Shadow Softness.
        /// </summary>
        public static readonly double DefaultShadowSoftness = 0.25;

        /// <summary>
        /// The default Shadow Direction angle.
        /// </summary>
        public static readonly double DefaultShadowDirection = 315.0;

        /// <summary>
        /// The default Shadow Depth.
        /// </summary>
        public static readonly double DefaultShadowDepth = 5;

        /// <summary>
        /// The default value of Shadow Opacity.
        /// </summary>
        public static readonly double DefaultShadowOpacity = 1.0;

        /// <summary>
        /// The default value to make shadow visible.
        /// </summary>
        public static readonly bool DefaultShadowVisibility = false;

        /// <summary>
        /// The default color for shadow.
        /// </summary>
        public static readonly Color DefaultShadowColor = Colors.Black;
        #endregion /* shadow properties - default values */

        #region FONT PROPERTIES - DEFAULT VALUES

        /// <summary>
        /// The default font size.
        /// </summary>
        public static readonly double DefaultFontSize = 10.0;

        /// <summary>
        /// The default font size of the title.
        /// </summary>
        public static readonly double DefaultTitleFontSize = 12.0;

        /// <summary>
        /// The default font color.
        /// </summary>
        public static readonly Brush DefaultFontColor = Brushes.White;

        /// <summary>
        /// The default font stretch.
        /// </summary>
        public static readonly FontStretch DefaultFontStretch = FontStretches.Normal;

        /// <summary>
        /// The default font weight.
        /// </summary>
        public static readonly FontWeight DefaultFontWeight = FontWeights.Normal;

        /// <summary>
        /// The default font style.
        /// </summary>
        public static readonly FontStyle DefaultFontStyle = FontStyles.Normal;

        /// <summary>
        /// The default font family "Tahoma"
        /// </summary>
        public static readonly FontFamily DefaultFontFamily = new FontFamily("Tahoma");
        #endregion /* font properties - default values */

        #region Text - Default Values

        /// <summary>
        /// The default text width.
        /// </summary>
        public static readonly double DefaultTextWidth = 24.0;

        /// <summary>
        /// The default text height.
        /// </summary>
        public static readonly double DefaultTextHeight = 14.0;

        /// <summary>
        /// The default text location X.
        /// </summary>
        public static readonly double DefaultTextLocationX = 50.0;

        /// <summary>
        /// The default text location Y.
        /// </summary>
        public static readonly double DefaultTextLocationY = 10.0;

        /// <summary>
        /// The default text border opacity.
        /// </summary>
        public static readonly double DefaultTextBorderOpacity = 1.0;

        /// <summary>
        /// The default text border thickness.
        /// </summary>
        public static readonly double DefaultTextBorderThickness = 0.0;

        /// <summary>
        /// The default text content.
        /// </summary>
        public static readonly string DefaultTextContent = Resources.ResourceManager.GetString("Title", Resources.Culture);

        /// <summary>
        /// The default text visiblity.
        /// </summary>
        public static readonly Visibility DefaultTextVisibility = Visibility.Visible;
        #endregion /* text - default values */

        #region Legend - Default Values

        /// <summary>
        /// The default legend width.
        /// </summary>
        public static readonly double DefaultLegendWidth = 85.0;

        /// <summary>
        /// The default legend height.
        /// </summary>
        public static readonly double DefaultLegendHeight = 60;

        /// <summary>
        /// The default legend location X.
        /// </summary>
        public static readonly double DefaultLegendLocationX = 210.0;

        /// <summary>
        /// The default legend location Y.
        /// </summary>
        public static readonly double DefaultLegendLocationY = 100.0;

        /// <summary>
        /// The default legend visibility.
        /// </summary>
        public static readonly Visibility DefaultLegendVisibility = Visibility.Visible;
        #endregion /* legend - default values */

        #region Graph Area - Default Values

        /// <summary>
        /// The default graph area.
        /// </summary>
        public static readonly double DefaultGraphAreaSize = 200.0;

        /// <summary>
        /// The default graph area locaiton X.
        /// </summary>
        public static readonly double DefaultGraphAreaLocationX = 5.0;

        /// <summary>
        /// The default graph area locaiton Y.
        /// </summary>
        public static readonly double DefaultGraphAreaLocationY = 50.0;
        #endregion /* graph area - default values */

        #region Grid - Default Values

        /// <summary>
        /// The default grid opacity.
        /// </summary>
        public static readonly double DefaultGridOpacity = 0.3;

        /// <summary>
        /// The default grid stroke.
        /// </summary>
        public static readonly Brush DefaultGridStroke = Brushes.LightGray;
        #endregion /* grid - default values */

        #region Label - Default Values

        /// <summary>
        /// The default label orientation.
        /// </summary>
        public static readonly LabelOrientation DefaultLabelOrientation = LabelOrientation.Horizontal;

        /// <summary>
        /// The default label visibility.
        /// </summary>
        public static readonly bool DefaultLabelVisibility = true;
        #endregion /* label - default values */

        #region Axis Title - Default Values

        /// <summary>
        /// The default axis title orientation.
        /// </summary>
        public static readonly LabelOrientation DefaultAxisTitleOrientation = LabelOrientation.Horizontal;

        /// <summary>
        /// The default axis title text.
        /// </summary>
        public static readonly string DefaultAxisTitleText = Resources.ResourceManager.GetString("AxisTitle", Resources.Culture);

        /// <summary>
        /// The default axis title location.
        /// </summary>
        public static readonly Point DefaultAxisTitleLocation = new Point(0.0, 0.0);

        /// <summary>
        /// The default axis title visibility.
        /// </summary>
        public static readonly bool DefaultAxisTitleVisibility = false;
        #endregion /* title - default values */

        #region Axis Line - Default Values
        
        /// <summary>
        /// The default axis line marker visibility.
        /// </summary>
        public static readonly bool DefaultAxisLineMarkerVisibility = true;

        /// <summary>
        /// The default axis style dashes.
        /// </summary>
        public static readonly DoubleCollection DefaultAxisStyleDashes = new DoubleCollection();

        /// <summary>
        /// The default X1 value.
        /// </summary>
        public static readonly double DefaultAxisX1 = 0;

        /// <summary>
        /// The default X2 value.
        /// </summary>
        public static readonly double DefaultAxisX2 = 0;

        /// <summary>
        /// The default Y1 value.
        /// </summary>
        public static readonly double DefaultAxisY1 = 0;

        /// <summary>
        /// The default Y2 value.
        /// </summary>
        public static readonly double DefaultAxisY2 = 0;
#endregion /* axis line - default values */

            #region Axis Label - Default Values

        /// <summary>
        /// The default axis marker length.
        /// </summary>
        public static readonly double DefaultAxisMarkerLength = 5.0;

        /// <summary>
        /// The default axis label marker distance.
        /// </summary>
        public static readonly double DefaultAxisLabelToMarkerDistance = 5.0;

        /// <summary>
        /// The default axis label on marker flag.
        /// </summary>
        public static readonly bool DefaultAxisLabelOnMarker = true;
        #endregion /* axis laeble - default values */

        #region Axis - Unset Values
        /// <summary>
        /// The default value of WidthUnsetValue.
        /// </summary>
        public static readonly double AxisTitleWidthUnsetValue = 0;

        /// <summary>
        /// The default value of HeightUnsetValue.
        /// </summary>
        public static readonly double AxisTitleHeightUnsetValue = 0;

        /// <summary>
        /// The default axis stroke dashes offset.
        /// </summary>
        public static readonly double AxisStyleDashesOffset = 0;

        /// <summary>
        /// The default axis label vertical rotation angle.
        /// </summary>
        public static readonly double AxisLabelVerticalRotationAngle = -90.0;
        #endregion                     /* default of unset values */

        #region Series - Default Values

        /// <summary>
        /// The default name of a data series.
        /// </summary>
        public static readonly string DefaultSeriesName = Resources.ResourceManager.GetString("Series", Resources.Culture);

        /// <summary>
        /// The default opacity of the series line.
        /// </summary>
        public static readonly double DefaultSeriesLineOpacity = 1.0;

        /// <summary>
        /// The beginning value of the number used to generate automatic names for newly added series iteratively.
        /// </summary>
        public static readonly int SeriesIteratorInitialValue = 1;

        /// <summary>
        /// The default margin between points of two different series.
        /// </summary>
        public static readonly double StaticSeriesMarginFactor = 0.2;
        #endregion /* series - default values */

        #region Dim Marker - Default Values

        /// <summary>
        /// The default markrt shape.
        /// </summary>
        public static readonly DimMarkerShape DefaultDimMarkerShape = DimMarkerShape.Dot;

        /// <summary>
        /// The default Marker shape of line series
        /// </summary>
        public static readonly DimMarkerShape DefaultLineSeriesDimMarkerShape = DimMarkerShape.Diamond;

        /// <summary>
        /// The default dim marker background.
        /// </summary>
        public static readonly Color DefaultDimMarkerBackground = Colors.Transparent;

        /// <summary>
        /// The default dim marker background of line series
        /// </summary>
        public static readonly Color DefaultLineSeriesDimMarkerBackground = Colors.White;

        /// <summary>
        /// The default dim marker foreground.
        /// </summary>
        public static readonly Color DefaultDimMarkerForeground = Colors.White;

        /// <summary>
        /// The default dim marker size.
        /// </summary>
        public static readonly int DefaultDimMarkerSize = 1;

        /// <summary>
        /// The default dim marker shadow.
        /// </summary>
        public static readonly bool DefaultDimMarkerShadow = false;
        #endregion /* dim marker - default values */

        #region Line - Default Values

        /// <summary>
        /// The default series points.
        /// </summary>
        public static readonly PointCollection DefaultSeriesPoints = new PointCollection();

        /// <summary>
        /// The default dim marker visibilty.
        /// </summary>
        public static readonly bool DefaultDimMarkerVisibility = false;

        /// <summary>
        /// The default series line stroke.
        /// </summary>
        public static readonly Brush DefaultSeriesLineStroke = Brushes.White;

        /// <summary>
        /// The default series line style dashes.
        /// </summary>
        public static readonly DoubleCollection DefaultSeriesLineStyleDashes = new DoubleCollection();

        /// <summary>
        /// The default series line thickness.
        /// </summary>
        public static readonly double DefaultSeriesLineThickness = 1.0;

        /// <summary>
        /// The default series line visibility.
        /// </summary>
        public static readonly bool DefaultSeriesLineVisibility = true;
        #endregion /* line - default values */

        #region shadow - default values

        /// <summary>
        /// The default dim marker shadow opacity.
        /// </summary>
        public static readonly double DefaultDimMarkerShadowOpacity = 0.5;
        #endregion /* dim marker shadow - default values */

        #region Dim Marker - Bounds

        /// <summary>
        /// The minimum dim marker size.
        /// </summary>
        public static readonly int MinDimMarkerSize = 1;

        /// <summary>
        /// The maximum dim marker size.
        /// </summary>
        public static readonly int MaxDimMarkerSize = 5;
        #endregion /* dim marker bounds */
        #region Dim Marker - Calculation Factors

        /// <summary>
        /// The size of the dot dim marker.
        /// </summary>
        public static readonly double DotDimMarkerSize = 3.0;

        /// <summary>
        /// The blurr factor for all dim markers.
        /// </summary>
        public static readonly double DimMarkerBlurRadius = 3.0;

        /// <summary>
        /// The shadow offset in X for dim marker.
        /// </summary>
        public static readonly double DimMarkerShadowOffsetX = 2.0;

        /// <summary>
        /// The shadow offset in Y for dim marker.
        /// </summary>
        public static readonly double DimMarkerShadowOffsetY = 3.0;

        /// <summary>
        /// The multiplication factor for dim marker size.
        /// </summary>
        public static readonly double DimMarkerSizeFactor = 4.0;
        #endregion /* dim marker calculation factors */
        #region Grid - Default Values

        /// <summary>
        /// The default grid stroke dashes.
        /// </summary>
        public static readonly DoubleCollection DefaultGridStyleDashes = new DoubleCollection();

        /// <summary>
        /// The default margin of graph area for a dual axis diagram
        /// </summary>
        public static readonly Thickness DualAxisGraphAreaMargin = new Thickness(40, 5, 5, 40);
        #endregion /* grid - default values */

        #region Dual Axis - Default Values

        /// <summary>
        /// The default orientation for Category axis title.
        /// </summary>
        public static readonly LabelOrientation DefaultCategoryAxisTitleOrientation = LabelOrientation.Horizontal;

        /// <summary>
        /// The default orientation for Value axis title.
        /// </summary>
        public static readonly LabelOrientation DefaultValueAxisTitleOrientation = LabelOrientation.Vertical;

        /// <summary>
        /// The default axis title to axis labels distance.
        /// </summary>
        public static readonly double DefaultAxisTitleToLabelDistance = 5;
        #endregion        /* dual axis - default values */

        #region Adorner Constants

        /// <summary>
        /// The default brush for adorner.
        /// </summary>
        public static readonly Brush AdornerBackground = Brushes.LightGray;

        /// <summary>
        /// The default size of adorner.
        /// </summary>
        public static readonly double AdornerSize = 5.0;
#endregion /* adorner constants */

        #region Calculation Constants

        /// <summary>
        /// The minimum delta change that if a value has, a calculation will take place.
        /// </summary>
        public static readonly double MinDeltaChange = 0.0;

        /// <summary>
        /// Default Axis ElementSize when radar chart behavior is not used.
        /// </summary>
        public static readonly double ElementSizeUnsetValue = 0.0;
        #endregion /* calculation constants */

        #region Axis Title - String Constants

        /// <summary>
        /// The name of axis style enum X1.
        /// </summary>
        public static readonly string AxisX1 = "X1";

        /// <summary>
        /// The name of axis style enum X2.
        /// </summary>
        public static readonly string AxisX2 = "X2";

        /// <summary>
        /// The name of axis style enum Y1.
        /// </summary>
        public static readonly string AxisY1 = "Y1";

        /// <summary>
        /// The name of axis style enum Y2.
        /// </summary>
        public static readonly string AxisY2 = "Y2";

        /// <summary>
        /// Default Axis Title placement.
        /// </summary>
        public static readonly TitlePlacement DefaultAxisTitlePlacement = TitlePlacement.HighLimit;

        /// <summary>
        /// The distance of axis title from axis limits.
        /// </summary>
        public static readonly double AxisTitleLocationSpaces = 10;

        /// <summary>
        /// The maximum Axes are those in CAG, both top and bottom are taken as 1.
        /// so number of axes for UDLST and UDLSS are from 0 - 3.
        /// </summary>
        public static readonly int UDLSMinAxisCount = 0;

        /// <summary>
        /// The minimum Axis Coordinate.
        /// </summary>
        public static readonly double MinAxisCoordinate = 0.0;

        /// <summary>
        /// The minimum size a canvas can have.
        /// </summary>
        public static readonly double MinCanvasSize = 0.0;

        /// <summary>
        /// The message to display in the context menu item to start editing the axis.
        /// </summary>
        public static readonly string StartEditing = "Start Editing";

        /// <summary>
        /// The message to display in the context menu item to end editing the axis.
        /// </summary>
        public static readonly string EndEditing = "End Editing";

        /// <summary>
        /// The message to display when a user tries to delete an axis. Please use Yes and No as prompt.
        /// </summary>
        public static readonly string DeleteAxisMsg = "Are you sure you want to delete this axis? Y/N";

        /// <summary>
        /// Will be used for the Message Header.
        /// </summary>
        public static readonly string DeleteAxis = "Delete Axis";
#endregion /* axis title - string constants */

        #region Adorner Constants

        /// <summary>
        /// Default value of IsDraggingEnabled.
        /// </summary>
        public static readonly bool DefaultIsDraggingEnabled = true;

        /// <summary>
        /// The minimum size that an axis can have on graph.
        /// This prevents the axis from overlapping itself.
        /// </summary>
        public static readonly double MinAxisSize = 1.0;
        #endregion /* adorner constants */

        #region Radar - Default Values

        /// <summary>
        /// The default radar chart axis count.
        /// </summary>
        public static readonly int DefaultRadarAxisCount = 3;

        /// <summary>
        /// The default angle for main axis.
        /// </summary>
        public static readonly double DefaultMainAxisAngle = -Math.PI / 2.0;
        #endregion /* radar - default values */

        #region Bar Graph - Bar Constants

        /// <summary>
        /// Determines the space between bars.
        /// </summary>
        public static readonly double SpacePercentage = 0.2;
        #endregion /* bar graph - bar constants */

        #region Bar Graph - Default Values

        /// <summary>
        /// The default number of series.
        /// </summary>
        public static readonly int DefaultBarNumOfSeries = 1;

        /// <summary>
        /// The defalut number of divisions
        /// </summary>
        public static readonly int DefaultBarCategoryAxisDivisionCount = 1;
        #endregion /* bar graph - default values */
        #region Bar Graph - Bar Default Values

        /// <summary>
        /// The default value of background.
        /// </summary>
        public static readonly Brush[] DefaultBarBackground = { Brushes.Violet, Brushes.White, Brushes.Blue, Brushes.Red, Brushes.Green, Brushes.Orange, Brushes.Indigo };

        /// <summary>
        /// The default value of border opacity.
        /// </summary>
        public static readonly double DefaultBarBorderOpacity = 1.0;

        /// <summary>
        /// The default value of border color.
        /// </summary>
        public static readonly Color DefaultBarBorderColor = Colors.Gray;

        /// <summary>
        /// The default value of line style.
        /// </summary>
        public static readonly LineStyle DefaultBarBorderStyle = LineStyle.Solid;

        /// <summary>
        /// The default value of border thickness.
        /// </summary>
        public static readonly double DefaultBarBorderThickness = 0.75;

        /// <summary>
        /// The default value of round corner.
        /// </summary>
        public static readonly RoundCorner DefaultBarBorderRoundCorner = RoundCorner.None;

        /// <summary>
        /// The default value of bar width.
        /// </summary>
        public static readonly double DefaultBarWidth = 0.0;

        /// <summary>
        /// The default value of margin.
        /// </summary>
        public static readonly Thickness DefaultBarMargin = new Thickness(0.0);

        /// <summary>
        /// The default value of margin of series.
        /// </summary>
        public static readonly Thickness DefaultBarSeriesMargin = new Thickness(0.0);

        /// <summary>
        /// The default value of margin between line and area.
        /// </summary>
        public static readonly Thickness DefaultBarLineAreaMargin = new Thickness(0.0);

        /// <summary>
        /// The default IsInDesignMode value of Bar Graph.
        /// </summary>
        public static readonly bool BarGraphDefaultIsInDesignMode = true;
        #endregion /* bar groph bars - default values */
        #region Data Collection - Constants

        /// <summary>
        /// The minimum number of DefinedPoints in a data collection.
        /// </summary>
        public static readonly int DefaultDataCollectionMinimumCount = 0;

        /// <summary>
        /// The default maximum count of data changes that can be registered and tracted.
        /// </summary>
        public static readonly int DefaultDataCollectionMaximumCount = int.MaxValue;

        /// <summary>
        /// The value for DefaultDataCollectionChangeNotification notification
        /// </summary>
        public static readonly bool DefaultDataCollectionChangeNotification = true;
        #endregion        /* data collection - constants */

        #region Pen Properties

        /// <summary>
        /// The default cap at the end of pen
        /// </summary>
        public static readonly PenLineCap GraphPenDashCap = PenLineCap.Flat;

        /// <summary>
        /// The line joint of pen.
        /// </summary>
        public static readonly PenLineJoin GraphPenLineJoin = PenLineJoin.Bevel;

        /// <summary>
        /// The Default value of IsDataOnDivisionEdge property.
        /// </summary>
        public static readonly bool DefaultIsDataOnDivisionEdge = true;
        #endregion

        #region Delegate Methods

        /// <summary>
        /// Name for the INotifyPropertyChanged interface event.
        /// </summary>
        public static readonly string PropertyChangedEventName = "PropertyChanged";

        /// <summary>
        /// Constant for the name of the CollectionChanged event.
        /// </summary>
        public static readonly string CollectionChangedEventName = "CollectionChanged";
        #endregion

        #region Legends' Properties

        /// <summary>
        /// The margin used while laying the legends.
        /// </summary>
        public static readonly Thickness LegendItemMargin = new Thickness(5, 5, 0, 0);

        /// <summary>
        /// The margin of the text used as legend.
        /// </summary>
        public static readonly Thickness LegendTextMargin = new Thickness(10, 0, 0, 0);

        /// <summary>
        /// The width of the legend line.
        /// </summary>
        public static readonly double LegendLineWidth = 10.0;

        /// <summary>
        /// The thickness of the legend line.
        /// </summary>
        public static readonly double LegendLineThickness = 5.0;
        #endregion
        #region Text Control's Properties

        /// <summary>
        /// The padding provided to text so that it dislays in a nicer manner.
        /// </summary>
        public static readonly Thickness TextPadding = new Thickness(3.0, 0, 3.0, 0);
        #endregion
        #region Flow Direction

        /// <summary>
        /// Default direction for flow
        /// </summary>
        public static readonly FlowDirection DefaultFlowDirection = FlowDirection.LeftToRight;
        #endregion
        #region Arrow Head Constants

        /// <summary>
        /// The default ArrowHeadType for Arrow Head
        /// </summary> 
        public static readonly ArrowHeadType DefaultArrowHeadStyle = ArrowHeadType.None;

        /// <summary>
        /// The default Boolean Value for Arrow Head
        /// </summary>
        public static readonly bool DefaultArrowHeadSameStyle = false;

        /// <summary>
        /// The default ArrowHeadSize for Arrow Head 
        /// </summary>
        public static readonly ArrowHeadSize DefaultArrowHeadSize = ArrowHeadSize.Medium;
        #endregion
        #region Geometry and Path

        /// <summary>
        /// The width of the boundary of the path.
        /// </summary>
        public static readonly double DefaultPathStrokeThickness = 2.0;

        /// <summary>
        /// The line color for path.
        /// </summary>
        public static readonly Brush DefaultPathStroke = Brushes.White;

        /// <summary>
        /// The default path data for path.
        /// </summary>
        public static readonly PathGeometry DefaultPathData = null;

        /// <summary>
        /// The reduction ratio to calculate logical bounds for triangle.
        /// </summary>
        public static readonly double ReductionRatioForTriangle = 0.8;

        /// <summary>
        /// The reduction ratio to calculate logical bounds for center.
        /// </summary>
        public static readonly double ReductionRatioForCenter = 0.5;

        /// <summary>
        /// The reduction ratio to calculate logical bounds for Full Curve.
        /// </summary>
        public static readonly double ReductionRatioForFullCurve = 0.85;
        #endregion
        #region Guard And Highlighter

        /// <summary>
        /// The default StrokeThickness for Guard
        /// </summary>
        public static readonly double DefaultGuardStrokeThickness = 1;

        /// <summary>
        /// The default StrokeThickness for Highlighter
        /// </summary>
        public static readonly double DefaultHighLighterStrokeThickness = 2;

        /// <summary>
        /// The default value for Guard Stroke
        /// </summary>
        public static readonly Brush DefaultGuardStroke = Brushes.White;

        /// <summary>
        /// The default value for High LighterStroke 
        /// </summary>
        public static readonly Brush DefaultHighLighterStroke = Brushes.Lime;
        #endregion
        #region Push Button

        /// <summary>
        /// The default width value for push button.
        /// </summary>
        public static readonly double DefaultPushButtonWidth = 130;

        /// <summary>
        /// The default height for push button.
        /// </summary>
        public static readonly double DefaultPushButtonHeight = 69.0;

        /// <summary>
        /// The minimum value for Timeout. 
        /// </summary>
        public static readonly int TimeoutMinimun = 0;

        /// <summary>
        /// The Maximum value for Timeout.
        /// </summary>
        public static readonly int TimeoutMaximum = 60;
        #endregion
        #region Softkey

        /// <summary>
        /// The default touch target width value for softkey
        /// </summary>
        public static readonly double DefaultTouchTargetWidth = 100;

        /// <summary>
        /// The default touch target height value for softkey
        /// </summary>
        public static readonly double DefaultTouchTargetHeight = 100;

        /// <summary>
        /// The default height for Softkey 
        /// </summary>
        public static readonly double DefaultSoftKeyHeight = 79;

        /// <summary>
        /// The default top margin for Softkey button.
        /// </summary>
        public static readonly double DefaultSoftKeyButtonTopMargin = 3;

        /// <summary>
        /// The default left margin for Softkey button.
        /// </summary>
        public static readonly double DefaultSoftKeyButtonLeftMargin = 1;

        /// <summary>
        /// The size difference for Softkey button
        /// </summary>
        public static readonly double PushButtonSizeDifference = 6.0;

        /// <summary>
        /// The maximum number of buttons in softkey.
        /// </summary>
        public static readonly int MaximumNumberOfButtonsInSoftKey = 8;
        #endregion
        #region Basic Shape
        
        /// <summary>
        /// The minimum size of basic shape
        /// </summary>
        public static readonly double MinBasicShapeSize = 2.0;

        /// <summary>
        /// The minimum size of pathshape is 0 microns 
        /// </summary>
        public static readonly double MinPathShapeSize = 0.0;

        /// <summary>
        /// The maximum size of shape
        /// </summary>
        public static readonly double MaxShapeSize = 3686400.0;

        /// <summary>
        /// The minimum line length
        /// </summary>
        public static readonly double MinLineLength = 1.0;

        /// <summary>
        /// The minimum number of points for a polyline/polygon
        /// </summary>
        public static readonly int MinNumberPolyPoints = 3;

        /// <summary>
        /// The default size scale
        /// </summary>
        public static readonly Size DefaultSizeScale = new Size(1.0, 1.0);

        /// <summary>
        /// Default cursor for all adorners in basic shapes
        /// </summary>
        public static readonly Cursor BasicShapeAdornerCursor = Cursors.SizeAll;

        /// <summary>
        /// Default background for all adorners in basic shapes
        /// </summary>
        public static readonly Brush BasicShapeAdornerBackground = Brushes.WhiteSmoke;

        /// <summary>
        /// Default size of adorner in basic shapes
        /// </summary>
        public static readonly double BasicShapeAdornerSize = 10.0;

        /// <summary>
        /// Default half size of adorner in basic shapes.
        /// This is used when placing the adorner around the control.
        /// Center of the adorner should have the same point as the shape.
        /// </summary>
        public static readonly double BasicShapeHalfAdornerSize = BasicShapeAdornerSize / 2.0;

        /// <summary>
        /// The default thickness of the tentative element
        /// </summary>
        public static readonly double BasicShapeTentativeElementStrokeThickness = 1.0;

        /// <summary>
        /// The default colour of the tentative element
        /// </summary>
        public static readonly Brush BasicShapeTentativeElementStroke = Brushes.Black;

        /// <summary>
        /// The default thickness of the tentative segment
        /// </summary>
        public static readonly double BasicShapeTentativeSegmentStrokeThickness = 1.0;

        /// <summary>
        /// The default colour of the tentative segment
        /// </summary>
        public static readonly Brush BasicShapeTentativeSegmentStroke = Brushes.Blue;

        /// <summary>
        /// The default dashes of the tentative segment
        /// </summary>
        public static readonly DoubleCollection BasicShapeTentativeSegmentDashArray = new DoubleCollection(new double[] {5, 5});
        /// <summary>
        /// The default opacity of the tentative segment 
        /// </summary>
        public static readonly double BasicShapeTentativeSegmentOpacity = 1.0;

        /// <summary>
        /// The default opacity of the thumb
        /// </summary>
        public static readonly double BasicShapeThumbDefaultOpacity = 1.0;

        /// <summary>
        /// The ideal opacity of the thumb during drag
        /// </summary>
        public static readonly double BasicShapeThumbDraggedOpacity = 0.0;

        /// <summary>
        /// The basic shape always has one tentative element
        /// </summary>
        public static readonly int BasicShapeTentativeElementIndex = 0;

        /// <summary>
        /// The basic shape always has a starting thumb index of 1
        /// </summary>
        public static readonly int BasicShapeThumbStartingIndex = 1;

        /// <summary>
        /// Default start point of arcsector
        /// </summary>
        public static readonly Point DefaultArcSectorStartPoint = new Point(0, 0);

        /// <summary>
        /// Default end point of arcsector
        /// </summary>
        public static readonly Point DefaultArcSectorEndPoint = new Point(100, 100);

        /// <summary>
        /// Default size of arcsector
        /// </summary>
        public static readonly Size DefaultArcSectorSize = new Size(100, 100);

        /// <summary>
        /// Default value for rotation angle of arcsector
        /// </summary>
        public static readonly double DefaultArcSectorRotationAngle = 0.0;

        /// <summary>
        /// Default value of IsLargeArc property of arcsector
        /// </summary>
        public static readonly bool DefaultArcSectorIsLargeArc = false;

        /// <summary>
        /// Default value of SweepDirection property of arcsector
        /// </summary>
        public static readonly SweepDirection DefaultArcSectorSweepDirection = SweepDirection.Clockwise;

        /// <summary>
        /// The default value of rectangle width 
        /// </summary>
        public static readonly double DefalutRectangleWidth = 100.0;

        /// <summary>
        /// The default value of rectangle height
        /// </summary>
        public static readonly double DefalutRectangleHeight = 50.0;

        /// <summary>
        /// Default PathData for IPCSPenTool
        /// </summary>
        public static readonly PathGeometry IPCSPenToolDefaultPathData = PathGeometry.CreateFromGeometry(Geometry.Parse("M 0.0 20.0 L 50.0 20.0 C 75.0 -50.0 75.0 95.0 100.0 20.0 L 100.0 20.0 150.0 20.0"));

        /// <summary>
        /// It indicates whether the path in IPCSPenTool should be rotated when the element is resized.
        /// </summary>
        public static readonly bool IPCSPenToolRotateTracable = true;

        /// <summary>
        /// The extension of border when two points are considered the same
        /// </summary>
        public static readonly double IPCSPenToolSamePointTolerance = 0.00001;

        /// <summary>
        /// It indicates whether the path in IPCSLine should be rotated when the element is resized.
        /// </summary>
        public static readonly bool IPCSLineRotateTracable = false;

        /// <summary>
        /// It indicates whether the path in IPCSLine is closed or not.
        /// </summary>
        public static readonly bool IPCSLineIsClosedShape = false;

        /// <summary>
        /// The default x,y coordinates of IPCSLine.
        /// </summary>
        public static readonly double IPCSLineDefaultCoordinate = 0;

        /// <summary>
        /// The default line length of IPCSLine.
        /// </summary>
        public static readonly double IPCSLineDefaultLineLength = 100;

        /// <summary>
        /// The default line length of X2 of IPCSLine.
        /// </summary>
        public static readonly double IPCSLineDefaultX2 = IPCSLineDefaultLineLength;

        /// <summary>
        /// It indicates whether the path in IPCSPolyline should be rotated when the element is resized.
        /// </summary>
        public static readonly bool IPCSPolylineRotateTracable = false;

        /// <summary>
        /// It indicates whether the path in IPCSPolyline is closed or not.
        /// </summary>
        public static readonly bool IPCSPolylineIsClosedShape = false;

        /// <summary>
        /// It indicates whether the path in Arc should be rotated when the element is resized.
        /// </summary>
        public static readonly bool IPCSArcRotateTracable = true;

        /// <summary>
        /// It indicates whether the path in Arc is closed or not.
        /// </summary>
        public static readonly bool IPCSArcIsClosedShape = false;
        #endregion

        #region IPCS Meter
        /// <summary>
        /// The constant Periphery Angle value.
        /// </summary>
        public static readonly double PeripheryAngle = 360.0;

        /// <summary>
        /// Default marker size value.
        /// </summary>            
        public static readonly int DefaultIPCSMarkerSize = 3;
        #endregion

        #region IPCS Fill Area
        /// <summary>
        /// Default value FillArea Height and Width 
        /// </summary>
        public static readonly double DefaultIPCSFillAreaSize = 50.0;
        #endregion

        #region Numeric

        /// <summary>
        /// The default DateTime Format.
        /// </summary>
        public static readonly string DateTimeDefaultFormat = string.Empty;

        /// <summary>
        /// The limit to set maximum digit
        /// </summary>
        public static readonly int MaxDigitOrDecimalOrHex = 16;

        /// <summary>
        /// The minimum number of unit in Numeric Control
        /// If there are digit and deciaml available then set it to 0 or 1 available
        /// default value is 1
        /// </summary>
        public static readonly int MinNumberOrUnitLength = 1;

        /// <summary>
        /// The minimum number of decimal places a numeric control should have.
        /// </summary>
        public static readonly int MinDecimalPlaces = 0;
        #endregion /* fields */

        #region CS3000 Control related constants

        /// <summary>
        /// The constant default Numeric value used for initialization.
        /// </summary>
        public static readonly double DefaultCS3000NumericValue = double.NaN;

        /// <summary>
        /// The constant default HighLimit value used for initialization.
        /// </summary>
        public static readonly double DefaultCS3000HighLimit = double.NaN;

        /// <summary>
        /// The constant default LowLimit value used for initialization.
        /// </summary>
        public static readonly double DefaultCS3000LowLimit = double.NaN;

        /// <summary>
        /// The constant default Alignment value used for initialization.
        /// </summary>
        public static readonly string DefaultCS3000Alignment = Constants.PDCharCS3000AlignmentNameLeft;

        /// <summary>
        /// The constant default DateTime value used for initialization.
        /// </summary>
        public static readonly DateTime DefaultCS3000DateTimeValue = DateTime.MinValue;

        /// <summary>
        /// The constant default String value used for initialization.
        /// </summary>
        public static readonly string DefaultCS3000StringValue = string.Empty;

        /// <summary>
        /// The constant maximum String length limit - String is the value data type
        /// </summary>
        public static readonly int MaxCS3000StringLength = 128;

        /// <summary>
        /// The constant maximum DateTime length limit
        /// </summary>
        public static readonly int MaxCS3000DateTimeLength = 100 - 1;

        /// <summary>
        /// The constant maximum Engineering Unit length limit
        /// </summary>
        public static readonly int MaxCS3000EngineerUnitLength = 8;

        /// <summary>
        /// The constant maximum font size limit
        /// </summary>
        public static readonly double MaxCS3000FontSize = 1200.0;

        /// <summary>
        /// The constant corresponding to the system date and time default format "g"
        /// </summary>
        public static readonly string SystemDefaultCS3000DateFormat = "g";

        /// <summary>
        /// The constant corresponding to the system time only default format "T"
        /// </summary>
        public static readonly string SystemDefaultCS3000TimeFormat = "T";
        #endregion /* CS3000 Control related constants */

        #region IPCS Control related constants

        /// <summary>
        /// The constant default Numeric value used for initialization.
        /// </summary>
        public static readonly double DefaultIPCSNumericValue = double.NaN;

        /// <summary>
        /// The constant default HighLimit value used for initialization.
        /// </summary>
        public static readonly double DefaultIPCSHighLimit = double.NaN;

        /// <summary>
        /// The constant default LowLimit value used for initialization.
        /// </summary>
        public static readonly double DefaultIPCSLowLimit = double.NaN;

        /// <summary>
        /// The constant default Alignment value used for initialization.
        /// </summary>
        public static readonly string DefaultIPCSAlignment = Constants.PDCharIPCSAlignmentNameCompactCenter;

        /// <summary>
        /// The constant default DateTime value used for initialization.
        /// </summary>
        public static readonly DateTime DefaultIPCSDateTimeValue = DateTime.MinValue;

        /// <summary>
        /// The constant default String value used for initialization.
        /// </summary>
        public static readonly string DefaultIPCSStringValue = string.Empty;

        /// <summary>
        /// The constant maximum String length limit - String is the value data type
        /// </summary>
        public static readonly int MaxIPCSStringLength = 128;

        /// <summary>
        /// The constant maximum DateTime length limit
        /// </summary>
        public static readonly int MaxIPCSDateTimeLength = MaxIPCSStringLength;

        /// <summary>
        /// The constant maximum Engineering Unit length limit
        /// </summary>
        public static readonly int MaxIPCSEngineerUnitLength = 10;

        /// <summary>
        /// The constant maximum font size limit
        /// </summary>
        public static readonly double MaxIPCSFontSize = MaxFontSize;

        /// <summary>
        /// The constant corresponding to the system date and time default format "G"
        /// </summary>
        public static readonly string SystemDefaultIPCSDateFormat = "G";

        /// <summary>
        /// The constant corresponding to the system time only default format "T"
        /// </summary>
        public static readonly string SystemDefaultIPCSTimeFormat = "T";
        #endregion /* IPCS Control related constants */

        #region Common Control's constants - string value and method param

        /// <summary>
        /// The character used for replacing the EngineerUnit with * when the length exceed limit 
        /// </summary>
        public static readonly char ErrorEngineerUnitReplacer = '*';

        /// <summary>
        /// The character used for replacing the EngineerUnit.
        /// </summary>
        public static readonly char EngineerUnitReplacerCharacter = 'U';

        /// <summary>
        /// The character used for representing an erroneous string.
        /// </summary>
        public static readonly char ErrorValueDataReplacer = '*';

        /// <summary>
        /// The MAX_VALID_HEX_STRING_LENGTH regardless of sign extended by 2((x:xxx)) is 16(decimal)
        /// (x:xxxxxxxxxxxxxx) where x is a base 10 number
        /// </summary>
        public static readonly int MaxValideHexLength = 14;

        /// <summary>
        /// Used to convert a number into Hexadecimal Format .
        /// </summary>
        public static readonly string HexFormatPrefix = "0x{0:X";

        /// <summary>
        /// Used to convert a number into Hexadecimal Format.
        /// </summary>
        public static readonly string HexFormatPostfix = "}";

        /// <summary>
        /// The character used for replacing numeric value.
        /// </summary>
        public static readonly char NumericReplacerCharacter = 'R';

        /// <summary>
        /// The character used for replacing percentage value.
        /// </summary>
        public static readonly char PercentageReplacerCharacter = 'P';

        /// <summary>
        /// The character used for replacing Hexadecimal value.
        /// </summary>
        public static readonly char HexadecimalReplacerCharacter = 'X';

        /// <summary>
        /// The character used for replacing string value.
        /// </summary>
        public static readonly char StringReplacerCharacter = 'C';

        /// <summary>
        /// The character used for replacing date value.
        /// </summary>
        public static readonly char DateReplacerCharacter = 'D';

        /// <summary>
        /// The character used for replacing time value.
        /// </summary>
        public static readonly char TimeReplacerCharacter = 'T';

        /// <summary>
        /// The character used for representing the tag list.
        /// </summary>
        public static readonly char TagListReplacerCharacter = '?';

        /// <summary>
        /// The character used for replacing sample value.
        /// </summary>
        public static readonly char SampleReplacerCharacter = 'W';

        /// <summary>
        /// The length of the text representing a decimal symbol.
        /// </summary>
        public static readonly int DecimalSymbolLength = 1;

        /// <summary>
        /// The constant Horizontal alignment values array for IPCS.
        /// </summary>
        public static string[] PDCharIPCSAlignmentTypes = 
                { 
                    PDCharIPCSAlignmentNameLeft,
                    PDCharIPCSAlignmentNameLeftTight,   
                    PDCharIPCSAlignmentNameCenter,
                    PDCharIPCSAlignmentNameRight,
                    PDCharIPCSAlignmentNameRightTight,  
                    PDCharIPCSAlignmentNameCompactCenter,
                    PDCharIPCSAlignmentNameDistributed  
                };

        /// <summary>
        /// The constant Horizontal alignment value Array for CS3000.
        /// </summary>
        public static string[] PDCharCS3000AlignmentTypes = 
                { 
                    PDCharCS3000AlignmentNameLeft,  
                    PDCharCS3000AlignmentNameCenter,   
                    PDCharCS3000AlignmentNameRight  
                };

        /// <summary>
        /// The default margin offset for all control's default templates.
        /// </summary>
        public static readonly Thickness DefaultMarginOffset = new Thickness(0.0);
        #endregion /* common control's constants - string value and method param */

        #endregion

        /// <summary>
        /// Freezes the shared default path data so it can be used safely by all controls.
        /// </summary>
        static Constants()
        {
            // A frozen PathGeometry is read-only and can be read from any thread, including
            // threads other than the one that ran this static constructor.
            IPCSPenToolDefaultPathData.Freeze();
        }
    }
}
