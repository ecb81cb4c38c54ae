/*
 * Draws a straight chart value axis from (X1, Y1) to (X2, Y2) as a WPF element, with optional
 * division markers, per-division text labels and a centred, optionally rotated title. Dependency
 * properties hold the settings, and one shared change callback refreshes only the cached pieces a
 * property affects: geometry through Calculate, the pen through RecreateDrawingObjects, the label
 * typeface through RecreateLabelObjects, and the title text, location and rotation through the
 * RecreateTitle chain. OnRender then walks the divisions, reusing the marker and label fields as
 * scratch state for each one and building each label's text as it goes. Markers and labels appear
 * only on a vertical or horizontal axis, and label texts come from an AxisLabelsInformation object
 * whose own change notifications trigger a redraw.
 */
using System;
using System.Linq;
using System.Windows;

using System.Windows.Media;
using System.Globalization;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    /// <summary>
    /// Renders itself entirely in OnRender with no child elements and no layout override, so drawn
    /// positions come straight from the coordinate properties rather than from the arranged size.
    /// </summary>
    public class ValueAxis : FrameworkElement
    {
        #region Fields

        /// <summary>
        /// Ends of the axis line, copied from X1/Y1 and X2/Y2 by Calculate.
        /// </summary>
        Point axisStart;
        Point axisEnd;
        /// <summary>
        /// Frozen pen built by RecreateDrawingObjects and used for both the axis line and every
        /// division marker, so stroke, thickness, opacity and dashes apply to both.
        /// </summary>
        Pen axisPen;

        /// <summary>
        /// Ends of the current division's marker. Calculate fixes the coordinate across the axis (X
        /// for a vertical axis, Y for a horizontal one) and OnRender overwrites the coordinate
        /// along the axis for each division.
        /// </summary>
        Point markerStart;
        Point markerEnd;

        /// <summary>
        /// Top-left position of the current label, recomputed per division in OnRender and shifted
        /// again by RecreateLabelRotation when labels are vertical.
        /// </summary>
        Point labelLocation;
        /// <summary>
        /// Text of the current division, rebuilt by RecreateLabel for each division; null means no
        /// label is drawn for that division.
        /// </summary>
        FormattedText label;
        /// <summary>
        /// Built by RecreateLabelObjects when label style changes and reused for every label, so
        /// per-division work only creates the FormattedText.
        /// </summary>
        Typeface labelTypeface;
        /// <summary>
        /// Rotation for the current label, null when labels are horizontal; rebuilt for each drawn
        /// label because its centre follows the label position.
        /// </summary>
        RotateTransform labelRotation;

        /// <summary>
        /// Title text built by RecreateTitle; its measured Width and Height decide titleLocation.
        /// </summary>
        FormattedText title;
        /// <summary>
        /// Null for a horizontal title; otherwise it pivots on AxisTitleLocation, which is also the
        /// centre of the title text.
        /// </summary>
        RotateTransform titleRotation;
        /// <summary>
        /// Top-left of the title text, chosen so the text is centred on AxisTitleLocation.
        /// </summary>
        Point titleLocation;

        /// <summary>
        /// Signed axis extents X2 - X1 and Y2 - Y1. A zero deltaX marks a vertical axis, a zero
        /// deltaY a horizontal one, and both zero means nothing is drawn.
        /// </summary>
        double deltaX;
        double deltaY;
        /// <summary>
        /// Signed distance along the axis between neighbouring markers, the axis extent divided by
        /// ValueAxisDivisionCount; negative when the axis runs from a larger to a smaller
        /// coordinate.
        /// </summary>
        double deltaPerDivision;

        /// <summary>
        /// Reference to the delegate that redraws on label-information changes, held in a field of
        /// this axis for its whole life.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler axisLabelsInformationPropertyChangedHandler;
        /// <summary>
        /// Wrapper whose OnEvent method is what gets attached to and detached from the
        /// AxisLabelsInformation PropertyChanged event in CoerceAxisLabelsInformation.
        /// </summary>
        private Data.WeakEventHandler<System.ComponentModel.PropertyChangedEventArgs> weakAxisLabelsInformationPropertyChangedHandler;

        #endregion

        #region Dependency Properties Registration

        /// <summary>
        /// Every property here is registered with AffectsRender, so any change schedules a redraw;
        /// OnDependencyPropertyChanged first refreshes whatever cached object OnRender would
        /// otherwise draw stale.
        /// </summary>
        public static readonly DependencyProperty AxisLabelColorProperty = DependencyProperty.Register("AxisLabelColor", typeof(Brush), typeof(ValueAxis),
             new FrameworkPropertyMetadata(Data.Constants.DefaultFontColor, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisLabelFontFamilyProperty = DependencyProperty.Register("AxisLabelFontFamily", typeof(FontFamily), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultFontFamily, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisLabelFontSizeProperty = DependencyProperty.Register("AxisLabelFontSize", typeof(double), typeof(ValueAxis),
            new FrameworkPropertyMetadata(Data.Constants.DefaultFontSize, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisLabelFontStretchProperty = DependencyProperty.Register("AxisLabelFontStretch", typeof(FontStretch), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultFontStretch, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisLabelFontStyleProperty = DependencyProperty.Register("AxisLabelFontStyle", typeof(FontStyle), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultFontStyle, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisLabelFontWeightProperty = DependencyProperty.Register("AxisLabelFontWeight", typeof(FontWeight), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultFontWeight, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        /// <summary>
        /// Registered without the change callback. No cached object depends on it: RecreateLabel
        /// reads it for each label while OnRender draws, and AffectsRender alone brings the redraw.
        /// </summary>
        public static readonly DependencyProperty AxisLabelTextDecorationsProperty = DependencyProperty.Register("AxisLabelTextDecorations", typeof(TextDecorationCollection), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty AxisOpacityProperty = DependencyProperty.Register("AxisOpacity", typeof(double), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultOpacity, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisStrokeProperty = DependencyProperty.Register("AxisStroke", typeof(Brush), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultBrushStroke, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisStyleDashesProperty = DependencyProperty.Register("AxisStyleDashes", typeof(DoubleCollection), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisStyleDashes, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisThicknessProperty = DependencyProperty.Register("AxisThickness", typeof(double), typeof(ValueAxis),
            new FrameworkPropertyMetadata(Data.Constants.DefaultThickness, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisTitleColorProperty = DependencyProperty.Register("AxisTitleColor", typeof(Brush), typeof(ValueAxis),
             new FrameworkPropertyMetadata(Data.Constants.DefaultFontColor, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisTitleFontFamilyProperty = DependencyProperty.Register("AxisTitleFontFamily", typeof(FontFamily), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultFontFamily, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisTitleFontSizeProperty = DependencyProperty.Register("AxisTitleFontSize", typeof(double), typeof(ValueAxis),
            new FrameworkPropertyMetadata(Data.Constants.DefaultTitleFontSize, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisTitleFontStretchProperty = DependencyProperty.Register("AxisTitleFontStretch", typeof(FontStretch), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultFontStretch, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisTitleFontStyleProperty = DependencyProperty.Register("AxisTitleFontStyle", typeof(FontStyle), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultFontStyle, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisTitleFontWeightProperty = DependencyProperty.Register("AxisTitleFontWeight", typeof(FontWeight), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultFontWeight, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisTitleTextDecorationsProperty = DependencyProperty.Register("AxisTitleTextDecorations", typeof(TextDecorationCollection), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        /// <summary>
        /// Centre point of the title and pivot of its vertical rotation.
        /// </summary>
        public static readonly DependencyProperty AxisTitleLocationProperty = DependencyProperty.Register("AxisTitleLocation", typeof(Point), typeof(ValueAxis),
             new FrameworkPropertyMetadata(Data.Constants.DefaultAxisTitleLocation, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisTitleOrientationProperty = DependencyProperty.Register("AxisTitleOrientation", typeof(Data.LabelOrientation), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisTitleOrientation, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisTitleTextProperty = DependencyProperty.Register("AxisTitleText", typeof(string), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisTitleText, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        /// <summary>
        /// Read only in OnRender, so the change callback does nothing for it.
        /// </summary>
        public static readonly DependencyProperty AxisTitleVisibilityProperty = DependencyProperty.Register("AxisTitleVisibility", typeof(bool), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisTitleVisibility, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        /// <summary>
        /// The coerce callback runs before the new value is stored, which lets it move the
        /// PropertyChanged subscription from the old labels object to the new one.
        /// </summary>
        public static readonly DependencyProperty AxisLabelsInformationProperty = DependencyProperty.Register("AxisLabelsInformation", typeof(AxisLabelsInformation), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged, CoerceAxisLabelsInformation));

        /// <summary>
        /// Number of intervals, not markers: a count of 4 gives 5 markers at indices 0 through 4.
        /// Calculate divides the axis extent by it in double arithmetic, so zero gives an infinite
        /// or NaN step rather than an exception.
        /// </summary>
        public static readonly DependencyProperty ValueAxisDivisionCountProperty = DependencyProperty.Register("ValueAxisDivisionCount", typeof(int), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisDivisionCount, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        /// <summary>
        /// The four coordinates are in the element's own drawing space; an axis where neither X1
        /// equals X2 nor Y1 equals Y2 is drawn as a bare line with no markers or labels.
        /// </summary>
        public static readonly DependencyProperty X1Property = DependencyProperty.Register("X1", typeof(double), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisX1, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty X2Property = DependencyProperty.Register("X2", typeof(double), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisX2, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty Y1Property = DependencyProperty.Register("Y1", typeof(double), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisY1, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty Y2Property = DependencyProperty.Register("Y2", typeof(double), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisY2, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        /// <summary>
        /// Full marker length, split evenly on both sides of the axis by Calculate.
        /// </summary>
        public static readonly DependencyProperty AxisMarkerLengthProperty = DependencyProperty.Register("AxisMarkerLength", typeof(double), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisMarkerLength, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisLabelToMarkerDistanceProperty = DependencyProperty.Register("AxisLabelToMarkerDistance", typeof(double), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisLabelToMarkerDistance, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisLineMarkerVisibilityProperty = DependencyProperty.Register("AxisLineMarkerVisibility", typeof(bool), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisLineMarkerVisibility, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        /// <summary>
        /// When true each label is centred on its marker; when false it sits halfway between its
        /// marker and the next, and the label for the last marker is dropped.
        /// </summary>
        public static readonly DependencyProperty AxisLabelOnMarkerProperty = DependencyProperty.Register("AxisLabelOnMarker", typeof(bool), typeof(ValueAxis),
                   new FrameworkPropertyMetadata(Data.Constants.DefaultAxisLabelOnMarker, FrameworkPropertyMetadataOptions.AffectsRender, OnDependencyPropertyChanged));

        #endregion

        #region Constructors & Dto
        /// <summary>
        /// Builds every cached drawing object once up front, because WPF raises no change callbacks
        /// for default values; without these calls OnRender would find axisPen, labelTypeface and
        /// title unset until some property changed.
        /// </summary>
        public ValueAxis()
            : base()
        {
            this.axisLabelsInformationPropertyChangedHandler = new System.ComponentModel.PropertyChangedEventHandler(this.AxisLabelsInformationPropertyChanged);
            this.weakAxisLabelsInformationPropertyChangedHandler = new Data.WeakEventHandler<System.ComponentModel.PropertyChangedEventArgs>(this.axisLabelsInformationPropertyChangedHandler, Data.Constants.PropertyChangedEventName);

            // Set defaults
            this.FocusVisualStyle = null;

            // Marker and label points are mutable structs whose coordinates are filled in later by
            // Calculate and OnRender.
            axisStart = new Point();
            axisEnd = new Point();

            markerStart = new Point();
            markerEnd = new Point();

            labelLocation = new Point();

            titleLocation = new Point();

            // Calculate internal values
            Calculate();

            // Recreate drawing objects
            RecreateDrawingObjects();

            // Recreate label objects
            RecreateLabelObjects();

            // Recreate title
            RecreateTitle();
        }
        #endregion

        #region Callback Functions

        /// <summary>
        /// Compares property names to decide which cached state to rebuild; the redraw itself comes
        /// from AffectsRender. Style properties rebuild their own objects, coordinate and length
        /// properties rerun Calculate, and visibility flags need nothing because OnRender reads
        /// them directly.
        /// </summary>
        private static void OnDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared by all instances, so it recovers the axis; any
            // other DependencyObject type falls through to the final else.
            ValueAxis valueAxis = d as ValueAxis;

            if (valueAxis != null)
            {
                if (e.Property.Name == ValueAxis.AxisLabelColorProperty.Name)
                {
                    // Label style changes rebuild only the shared typeface; colour and size are
                    // read again by RecreateLabel for each label as it is drawn.
                    valueAxis.RecreateLabelObjects();
                }
                else if (e.Property.Name == ValueAxis.AxisLabelFontFamilyProperty.Name)
                {
                    valueAxis.RecreateLabelObjects();
                }
                else if (e.Property.Name == ValueAxis.AxisLabelFontSizeProperty.Name)
                {
                    valueAxis.RecreateLabelObjects();
                }
                else if (e.Property.Name == ValueAxis.AxisLabelFontStretchProperty.Name)
                {
                    valueAxis.RecreateLabelObjects();
                }
                else if (e.Property.Name == ValueAxis.AxisLabelFontStyleProperty.Name)
                {
                    valueAxis.RecreateLabelObjects();
                }
                else if (e.Property.Name == ValueAxis.AxisLabelFontWeightProperty.Name)
                {
                    valueAxis.RecreateLabelObjects();
                }
                else if (e.Property.Name == ValueAxis.AxisOpacityProperty.Name)
                {
                    // Opacity, stroke, dashes and thickness are all baked into the frozen pen, so
                    // any of them needs a new pen.
                    valueAxis.RecreateDrawingObjects();
                }
                else if (e.Property.Name == ValueAxis.AxisStrokeProperty.Name)
                {
                    valueAxis.RecreateDrawingObjects();
                }
                else if (e.Property.Name == ValueAxis.AxisStyleDashesProperty.Name)
                {
                    valueAxis.RecreateDrawingObjects();
                }
                else if (e.Property.Name == ValueAxis.AxisThicknessProperty.Name)
                {
                    valueAxis.RecreateDrawingObjects();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleColorProperty.Name)
                {
                    // Title style and text changes rebuild the FormattedText, which also
                    // recomputes location and rotation because the text size may have changed.
                    valueAxis.RecreateTitle();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleFontFamilyProperty.Name)
                {
                    valueAxis.RecreateTitle();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleFontSizeProperty.Name)
                {
                    valueAxis.RecreateTitle();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleFontStretchProperty.Name)
                {
                    valueAxis.RecreateTitle();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleFontStyleProperty.Name)
                {
                    valueAxis.RecreateTitle();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleFontWeightProperty.Name)
                {
                    valueAxis.RecreateTitle();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleTextDecorationsProperty.Name)
                {
                    valueAxis.RecreateTitle();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleLocationProperty.Name)
                {
                    // A moved title needs a new top-left point and a new rotation pivot;
                    // RecreateTitleLocation does both.
                    valueAxis.RecreateTitleLocation();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleOrientationProperty.Name)
                {
                    // Orientation affects only the rotation; the text and its location stay valid.
                    valueAxis.RecreateTitleRotation();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleTextProperty.Name)
                {
                    valueAxis.RecreateTitle();
                }
                else if (e.Property.Name == ValueAxis.AxisTitleVisibilityProperty.Name)
                {
                    // -- Ignore, only used while drawing --
                }
                else if (e.Property.Name == ValueAxis.AxisLabelsInformationProperty.Name)
                {
                    // A new labels object only needs the typeface refreshed here; the label texts
                    // are read from it during OnRender.
                    valueAxis.RecreateLabelObjects();
                }
                else if (e.Property.Name == ValueAxis.ValueAxisDivisionCountProperty.Name)
                {
                    // The division count changes deltaPerDivision, so Calculate must rerun; the
                    // typeface rebuild does not depend on the count.
                    valueAxis.RecreateLabelObjects();
                    valueAxis.Calculate();
                }
                else if (e.Property.Name == ValueAxis.X1Property.Name)
                {
                    // Any endpoint change recomputes the extents, the orientation test, the marker
                    // cross positions and the step.
                    valueAxis.Calculate();
                }
                else if (e.Property.Name == ValueAxis.X2Property.Name)
                {
                    valueAxis.Calculate();
                }
                else if (e.Property.Name == ValueAxis.Y1Property.Name)
                {
                    valueAxis.Calculate();
                }
                else if (e.Property.Name == ValueAxis.Y2Property.Name)
                {
                    valueAxis.Calculate();
                }
                else if (e.Property.Name == ValueAxis.AxisMarkerLengthProperty.Name)
                {
                    // Marker length sets the marker ends across the axis inside Calculate.
                    valueAxis.Calculate();
                }
                else if (e.Property.Name == ValueAxis.AxisLabelToMarkerDistanceProperty.Name)
                {
                    // Calculate does not read the label distance; OnRender reads it for each
                    // label, and rerunning Calculate leaves the geometry unchanged.
                    valueAxis.Calculate();
                }
                else if (e.Property.Name == ValueAxis.AxisLineMarkerVisibilityProperty.Name)
                {
                    // -- Ignore, only used while drawing --
                }
            }
            else
            {
                // -- Ignore, not for me --
            }
        }

        /// <summary>
        /// Keeps the PropertyChanged subscription pointed at whichever AxisLabelsInformation is
        /// current. The property getter still returns the old value here, so the wrapper's OnEvent
        /// is detached from the old object and attached to the new one; assigning the same object
        /// again changes nothing.
        /// </summary>
        private static object CoerceAxisLabelsInformation(DependencyObject d, object value)
        {
            ValueAxis valueAxis = d as ValueAxis;

            AxisLabelsInformation axisLabelsInformation = value as AxisLabelsInformation;

            // Check for the AxisLabelsInformation property, if property is changed register to a weak eventhandler 
            // Else unregister from the weak eventhandler

            if (valueAxis.AxisLabelsInformation != axisLabelsInformation)
            {
                // Either side may be null: clearing the property only detaches, and the first
                // assignment only attaches.
                if (valueAxis.AxisLabelsInformation != null)
                {
                    valueAxis.AxisLabelsInformation.PropertyChanged -= valueAxis.weakAxisLabelsInformationPropertyChangedHandler.OnEvent;
                }

                if (axisLabelsInformation != null)
                {
                    axisLabelsInformation.PropertyChanged += valueAxis.weakAxisLabelsInformationPropertyChangedHandler.OnEvent;
                }
            }

            return axisLabelsInformation;
        }

        /// <summary>
        /// Label texts, orientation and visibility all live in the labels object and are read
        /// during OnRender, so a change there needs only a redraw, not any cached rebuild.
        /// </summary>
        private void AxisLabelsInformationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.InvalidateVisual();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Draws the axis line, then, for a vertical or horizontal axis, walks the divisions from
        /// index 0 to ValueAxisDivisionCount drawing each marker and label, and finally the title.
        /// The marker and label fields are reused for each division, so each pass sets the
        /// along-axis coordinate before drawing.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // A zero-length axis draws nothing at all, title included.
            if (this.deltaX != 0 || this.deltaY != 0)
            {
                // Draw axes
                drawingContext.DrawLine(this.axisPen, axisStart, axisEnd);

                // Draw divisions
                if (IsAxisLabelsVisible() || AxisLineMarkerVisibility)
                {
                    // Divisions are laid out only along a vertical or horizontal axis; a slanted
                    // axis gets just the line and the title.
                    if (deltaX == 0 || deltaY == 0)
                    {
                        Int32 divisionCount = this.ValueAxisDivisionCount;

                        // Inclusive bound: a count of 4 visits indices 0 to 4, one per marker at
                        // both ends and between.
                        for (Int32 i = 0; i <= divisionCount; i += 1)
                        {
                            // Recreate label
                            if (this.AxisLabelsInformation == null || this.AxisLabelsInformation.Labels == null || this.AxisLabelsInformation.Labels.Count <= i)
                            {
                                // No labels object, no list, or fewer entries than markers: this
                                // division gets a marker but no label, and clearing label keeps
                                // the previous division's text from being reused.
                                label = null;
                            }
                            else
                            {
                                // Entry i of the list is the label for marker i.
                                RecreateLabel(this.AxisLabelsInformation.Labels[i]);
                            }

                            // Recreate axis marker
                            if (deltaX == 0)
                            {
                                // Axis is vertical

                                // Calculate axis marker locations
                                markerStart.Y = (i * deltaPerDivision) + Y1;
                                // Only the along-axis coordinate changes per division; the X ends
                                // were set by Calculate.
                                markerEnd.Y = markerStart.Y;

                                if (label != null)
                                {
                                    // The label sits left of the marker, its right edge
                                    // AxisLabelToMarkerDistance short of the marker start, and is
                                    // centred on it vertically. Example: X1 = X2 = 50, Y1 = 0, Y2
                                    // = 200, four divisions and marker length 10 give a step of 50
                                    // and marker X from 45 to 55; for i = 1 the marker Y is 50,
                                    // and a label 30 wide and 12 high with a distance of 5 lands
                                    // at (10, 44).
                                    labelLocation.X = markerStart.X - this.AxisLabelToMarkerDistance - label.Width;
                                    labelLocation.Y = markerStart.Y - label.Height / 2;

                                    // Check for 'label on marker' status
                                    if (!this.AxisLabelOnMarker)
                                    {
                                        // Label on middle of the marker
                                        if (i == divisionCount)
                                        {
                                            // Do not show last label
                                            label = null;
                                        }
                                        else
                                        {
                                            // Moves the label half a step toward the next marker
                                            // to the middle of its interval: in the example above,
                                            // from Y 44 to 69. The last marker has no interval
                                            // after it, which is why its label is dropped.
                                            labelLocation.Y += this.deltaPerDivision / 2;
                                        }
                                    }
                                }
                            }
                            else if (deltaY == 0)
                            {
                                // Axis is horizontal

                                // Calculate axis marker locations
                                markerStart.X = (i * deltaPerDivision) + X1;
                                // Only the along-axis coordinate changes per division; the Y ends
                                // were set by Calculate.
                                markerEnd.X = markerStart.X;

                                if (label != null)
                                {
                                    // The label is centred on the marker,
                                    // AxisLabelToMarkerDistance below the marker's lower end.
                                    // Example: X1 = 0, X2 = 300, Y1 = Y2 = 100, three divisions
                                    // and marker length 10 give a step of 100 and marker Y from 95
                                    // to 105; for i = 1 a label 20 wide with a distance of 5 lands
                                    // at (90, 110).
                                    labelLocation.X = markerStart.X - label.Width / 2;
                                    labelLocation.Y = markerEnd.Y + this.AxisLabelToMarkerDistance;

                                    // Check for 'label on marker' status
                                    if (!this.AxisLabelOnMarker)
                                    {
                                        // Label on middle of the marker
                                        if (i == divisionCount)
                                        {
                                            // Do not show last label
                                            label = null;
                                        }
                                        else
                                        {
                                            // Shifts the label half a step along the axis to
                                            // centre it in the interval after its marker: X 90
                                            // becomes 140 in the example above.
                                            labelLocation.X += this.deltaPerDivision / 2;
                                        }
                                    }
                                }
                            }

                            // Check for 'line marker visibility'
                            if (AxisLineMarkerVisibility)
                            {
                                // Draw marker
                                drawingContext.DrawLine(this.axisPen, markerStart, markerEnd);
                            }

                            // Check for the 'axis label visibility'
                            if (IsAxisLabelsVisible() && label != null)
                            {
                                // Recreate label rotation
                                RecreateLabelRotation();

                                // Push the label rotation
                                if (labelRotation != null)
                                {
                                    // Push and Pop are paired so the rotation applies to this
                                    // label only and not to later markers, labels or the title.
                                    drawingContext.PushTransform(labelRotation);
                                }

                                // Draw the text
                                drawingContext.DrawText(this.label, labelLocation);

                                // Pop the label rotation
                                if (labelRotation != null)
                                {
                                    drawingContext.Pop();
                                }
                            }
                        }
                    }
                }

                // Check for the 'Axis Title visibility'
                if (AxisTitleVisibility)
                {
                    // Push the title rotation
                    if (titleRotation != null)
                    {
                        // The title rotation pivots on AxisTitleLocation, the centre of the text,
                        // so a vertical title stays centred on that point.
                        drawingContext.PushTransform(titleRotation);
                    }

                    // Draw the text
                    drawingContext.DrawText(title, this.titleLocation);

                    // Pop the title rotation
                    if (titleRotation != null)
                    {
                        drawingContext.Pop();
                    }
                }
            }

            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Copies the endpoints into the axis points, stores the signed extents, and for a vertical
        /// or horizontal axis sets the marker ends across the axis and the per-division step. For a
        /// slanted axis those marker values and the step keep what they held before, which OnRender
        /// never uses because it draws no divisions then.
        /// </summary>
        private void Calculate()
        {
            axisStart.X = X1;
            axisStart.Y = Y1;

            axisEnd.X = X2;
            axisEnd.Y = Y2;

            deltaX = X2 - X1;
            deltaY = Y2 - Y1;

            // The vertical test comes first, so an axis with both extents zero takes this branch;
            // OnRender draws nothing for it anyway.
            if ((X2 - X1) == 0)
            {
                // Axis is vertical
                markerStart.X = X1 - AxisMarkerLength / 2;
                markerEnd.X = X1 + AxisMarkerLength / 2;

                // Example: Y1 = 0, Y2 = 200 with 4 divisions gives a step of 50; swapping the
                // endpoints gives -50, so markers run from Y1 toward Y2 either way.
                deltaPerDivision = deltaY / ValueAxisDivisionCount;
            }
            else if ((Y2 - Y1) == 0)
            {
                // Axis is horizontal
                markerStart.Y = Y1 - AxisMarkerLength / 2;
                // Example: marker length 10 and Y1 = 100 give marker ends at Y 95 and 105.
                markerEnd.Y = Y1 + AxisMarkerLength / 2;

                deltaPerDivision = deltaX / ValueAxisDivisionCount;
            }
        }

        /// <summary>
        /// Rebuilds the one pen shared by the axis line and the markers from stroke, opacity,
        /// thickness and dashes.
        /// </summary>
        private void RecreateDrawingObjects()
        {
            // Cloneable
            Brush lineBrush = null;

            // With no stroke the pen keeps a null brush.
            if (this.AxisStroke != null)
            {
                // The stroke is cloned before its Opacity is set, so the brush supplied through
                // AxisStroke is left unchanged and a frozen brush can still be given an opacity.
                lineBrush = this.AxisStroke.Clone();
                lineBrush.Opacity = this.AxisOpacity;
            }

            // Create default axis pen
            axisPen = new Pen();
            axisPen.Brush = lineBrush;
            axisPen.Thickness = this.AxisThickness;
            // AxisStyleDashes feeds the DashStyle directly; the offset is a shared constant.
            axisPen.DashStyle = new DashStyle(this.AxisStyleDashes, Data.Constants.AxisStyleDashesOffset);
            axisPen.DashCap = Data.Constants.GraphPenDashCap;
            // Freezing makes the pen unmodifiable, so any later style change must come through
            // this method to build a new pen.
            axisPen.Freeze();
        }

        /// <summary>
        /// Builds the title from the title font properties in the current UI culture, then chains
        /// into RecreateTitleLocation and RecreateTitleRotation, because the location depends on
        /// the measured text size.
        /// </summary>
        private void RecreateTitle()
        {
            Typeface titleTypeface = new Typeface(AxisTitleFontFamily, AxisTitleFontStyle, AxisTitleFontWeight, AxisTitleFontStretch);

            // A null AxisTitleText becomes an empty string, giving a zero-size title that sits
            // exactly on AxisTitleLocation.
            title = new FormattedText(AxisTitleText ?? string.Empty, CultureInfo.CurrentUICulture, Data.Constants.DefaultFlowDirection, titleTypeface, AxisTitleFontSize, AxisTitleColor);
            title.SetTextDecorations(AxisTitleTextDecorations);

            RecreateTitleLocation();
        }

        /// <summary>
        /// Centres the title on AxisTitleLocation using its measured size: a title 80 wide and 16
        /// high at (100, 200) starts at (60, 192). It needs title to be built already, and it
        /// refreshes the rotation too since the pivot may have moved.
        /// </summary>
        private void RecreateTitleLocation()
        {
            titleLocation = new Point(AxisTitleLocation.X - title.Width / 2, AxisTitleLocation.Y - title.Height / 2);

            RecreateTitleRotation();
        }

        /// <summary>
        /// Vertical titles rotate by the shared vertical angle around AxisTitleLocation; horizontal
        /// and any unlisted orientation draw unrotated.
        /// </summary>
        private void RecreateTitleRotation()
        {
            // Check for axis label orientation
            switch (AxisTitleOrientation)
            {
                case LabelOrientation.Horizontal:
                    titleRotation = null;
                    break;
                case LabelOrientation.Vertical:
                    titleRotation = new RotateTransform(Data.Constants.AxisLabelVerticalRotationAngle, AxisTitleLocation.X, AxisTitleLocation.Y);
                    break;
                default:
                    titleRotation = null;
                    break;
            }
        }

        /// <summary>
        /// Only the typeface is cached; each label's FormattedText depends on its own text and is
        /// built per division in OnRender through RecreateLabel.
        /// </summary>
        private void RecreateLabelObjects()
        {
            // Create label style settings, recreate all task of style settings change
            this.labelTypeface = new Typeface(AxisLabelFontFamily, AxisLabelFontStyle, AxisLabelFontWeight, AxisLabelFontStretch);
        }

        /// <summary>
        /// Replaces the shared label field with this text in the current label font, size, colour
        /// and decorations; OnRender reads label's Width and Height right after to place it.
        /// </summary>
        private void RecreateLabel(string text)
        {
            // Create label
            label = new FormattedText(text, CultureInfo.CurrentUICulture, Data.Constants.DefaultFlowDirection, this.labelTypeface, AxisLabelFontSize, AxisLabelColor);
            label.SetTextDecorations(AxisLabelTextDecorations);
        }

        /// <summary>
        /// Must run after labelLocation is set for the division and before the text is drawn,
        /// because for vertical labels it moves labelLocation and centres the rotation on the moved
        /// box. With no labels object labelRotation keeps its old value, though OnRender only calls
        /// this when labels are visible, which requires a labels object.
        /// </summary>
        private void RecreateLabelRotation()
        {
            // Calculate label rotation, this task is if there are new labels information
            if (this.AxisLabelsInformation != null)
            {
                // Check for axis label orientation
                switch (this.AxisLabelsInformation.Orientation)
                {
                    case LabelOrientation.Horizontal:
                        labelRotation = null;
                        break;
                    case LabelOrientation.Vertical:
                        // Vertical labels move by half the difference of width and height on the
                        // coordinate across the axis: a label 30 wide and 12 high moves by 9.
                        if (deltaX == 0)
                            labelLocation.X += label.Width / 2 - label.Height / 2;
                        else if (deltaY == 0)
                            labelLocation.Y += label.Width / 2 - label.Height / 2;

                        // The pivot is the centre of the shifted label box, so the text turns
                        // around its own middle.
                        labelRotation = new RotateTransform(Data.Constants.AxisLabelVerticalRotationAngle, labelLocation.X + label.Width / 2, labelLocation.Y + label.Height / 2);
                        break;
                    default:
                        labelRotation = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Labels count as visible only with a labels object whose Visibility is true; OnRender
        /// uses this both to enter the division loop and to draw each label.
        /// </summary>
        private Boolean IsAxisLabelsVisible()
        {
            // Check for null
            if (this.AxisLabelsInformation == null)
                return false; // Return false if null

            // Return value
            return this.AxisLabelsInformation.Visibility;
        }
        #endregion

        #region Properties
        public Brush AxisLabelColor
        {
            get { return (Brush)GetValue(AxisLabelColorProperty); }
            set { SetValue(AxisLabelColorProperty, value); }
        }

        public FontFamily AxisLabelFontFamily
        {
            get { return (FontFamily)GetValue(AxisLabelFontFamilyProperty); }
            set { SetValue(AxisLabelFontFamilyProperty, value); }
        }

        public double AxisLabelFontSize
        {
            get { return (double)GetValue(AxisLabelFontSizeProperty); }
            set { SetValue(AxisLabelFontSizeProperty, value); }
        }

        public FontStretch AxisLabelFontStretch
        {
            get { return (FontStretch)GetValue(AxisLabelFontStretchProperty); }
            set { SetValue(AxisLabelFontStretchProperty, value); }
        }

        public FontStyle AxisLabelFontStyle
        {
            get { return (FontStyle)GetValue(AxisLabelFontStyleProperty); }
            set { SetValue(AxisLabelFontStyleProperty, value); }
        }

        public FontWeight AxisLabelFontWeight
        {
            get { return (FontWeight)GetValue(AxisLabelFontWeightProperty); }
            set { SetValue(AxisLabelFontWeightProperty, value); }
        }

        /// <summary>
        /// Read for every label in RecreateLabel rather than cached.
        /// </summary>
        public TextDecorationCollection AxisLabelTextDecorations
        {
            get { return (TextDecorationCollection)GetValue(AxisLabelTextDecorationsProperty); }
            set { SetValue(AxisLabelTextDecorationsProperty, value); }
        }

        /// <summary>
        /// Applied to the cloned stroke brush, so it fades the axis line and markers but not labels
        /// or title.
        /// </summary>
        public double AxisOpacity
        {
            get { return (double)GetValue(AxisOpacityProperty); }
            set { SetValue(AxisOpacityProperty, value); }
        }

        /// <summary>
        /// Cloned into the pen; the brush object set here is not modified.
        /// </summary>
        public Brush AxisStroke
        {
            get { return (Brush)GetValue(AxisStrokeProperty); }
            set { SetValue(AxisStrokeProperty, value); }
        }

        /// <summary>
        /// Dash pattern for the pen, shared by the axis line and the markers.
        /// </summary>
        public DoubleCollection AxisStyleDashes
        {
            get { return (DoubleCollection)GetValue(AxisStyleDashesProperty); }
            set { SetValue(AxisStyleDashesProperty, value); }
        }

        public double AxisThickness
        {
            get { return (double)GetValue(AxisThicknessProperty); }
            set { SetValue(AxisThicknessProperty, value); }
        }

        public Brush AxisTitleColor
        {
            get { return (Brush)GetValue(AxisTitleColorProperty); }
            set { SetValue(AxisTitleColorProperty, value); }
        }

        public FontFamily AxisTitleFontFamily
        {
            get { return (FontFamily)GetValue(AxisTitleFontFamilyProperty); }
            set { SetValue(AxisTitleFontFamilyProperty, value); }
        }

        public double AxisTitleFontSize
        {
            get { return (double)GetValue(AxisTitleFontSizeProperty); }
            set { SetValue(AxisTitleFontSizeProperty, value); }
        }

        public FontStretch AxisTitleFontStretch
        {
            get { return (FontStretch)GetValue(AxisTitleFontStretchProperty); }
            set { SetValue(AxisTitleFontStretchProperty, value); }
        }

        public FontStyle AxisTitleFontStyle
        {
            get { return (FontStyle)GetValue(AxisTitleFontStyleProperty); }
            set { SetValue(AxisTitleFontStyleProperty, value); }
        }

        public FontWeight AxisTitleFontWeight
        {
            get { return (FontWeight)GetValue(AxisTitleFontWeightProperty); }
            set { SetValue(AxisTitleFontWeightProperty, value); }
        }

        public TextDecorationCollection AxisTitleTextDecorations
        {
            get { return (TextDecorationCollection)GetValue(AxisTitleTextDecorationsProperty); }
            set { SetValue(AxisTitleTextDecorationsProperty, value); }
        }

        /// <summary>
        /// Where the title's centre goes, in element coordinates; also the rotation pivot for a
        /// vertical title.
        /// </summary>
        public Point AxisTitleLocation
        {
            get { return (Point)GetValue(AxisTitleLocationProperty); }
            set { SetValue(AxisTitleLocationProperty, value); }
        }

        public LabelOrientation AxisTitleOrientation
        {
            get { return (LabelOrientation)GetValue(AxisTitleOrientationProperty); }
            set { SetValue(AxisTitleOrientationProperty, value); }
        }

        /// <summary>
        /// Null is treated as empty text by RecreateTitle.
        /// </summary>
        public string AxisTitleText
        {
            get { return (string)GetValue(AxisTitleTextProperty); }
            set { SetValue(AxisTitleTextProperty, value); }
        }

        /// <summary>
        /// Read only in OnRender; the title object is kept up to date even while hidden.
        /// </summary>
        public bool AxisTitleVisibility
        {
            get { return (bool)GetValue(AxisTitleVisibilityProperty); }
            set { SetValue(AxisTitleVisibilityProperty, value); }
        }

        /// <summary>
        /// Source of label texts, orientation and visibility; assigning it moves the change
        /// subscription through the coerce callback.
        /// </summary>
        public AxisLabelsInformation AxisLabelsInformation
        {
            get { return (AxisLabelsInformation)GetValue(AxisLabelsInformationProperty); }
            set { SetValue(AxisLabelsInformationProperty, value); }
        }

        /// <summary>
        /// Interval count; markers number one more than this.
        /// </summary>
        public int ValueAxisDivisionCount
        {
            get { return (int)GetValue(ValueAxisDivisionCountProperty); }
            set { SetValue(ValueAxisDivisionCountProperty, value); }
        }

        /// <summary>
        /// Start of the axis; marker index 0 sits at X1 on a horizontal axis.
        /// </summary>
        public double X1
        {
            get { return (double)GetValue(X1Property); }
            set { SetValue(X1Property, value); }
        }

        public double Y1
        {
            get { return (double)GetValue(Y1Property); }
            set { SetValue(Y1Property, value); }
        }

        /// <summary>
        /// End of the axis; the last marker sits at X2 on a horizontal axis.
        /// </summary>
        public double X2
        {
            get { return (double)GetValue(X2Property); }
            set { SetValue(X2Property, value); }
        }

        public double Y2
        {
            get { return (double)GetValue(Y2Property); }
            set { SetValue(Y2Property, value); }
        }

        /// <summary>
        /// Total marker length, half on each side of the axis.
        /// </summary>
        public double AxisMarkerLength
        {
            get { return (double)GetValue(AxisMarkerLengthProperty); }
            set { SetValue(AxisMarkerLengthProperty, value); }
        }

        /// <summary>
        /// Gap between a label and its marker: horizontal, to the left of a vertical axis's
        /// markers, and vertical, below a horizontal axis's markers.
        /// </summary>
        public double AxisLabelToMarkerDistance
        {
            get { return (double)GetValue(AxisLabelToMarkerDistanceProperty); }
            set { SetValue(AxisLabelToMarkerDistanceProperty, value); }
        }

        /// <summary>
        /// Hides only the marker lines; labels still draw when the labels object is visible.
        /// </summary>
        public bool AxisLineMarkerVisibility
        {
            get { return (bool)GetValue(AxisLineMarkerVisibilityProperty); }
            set { SetValue(AxisLineMarkerVisibilityProperty, value); }
        }

        /// <summary>
        /// Chooses between labels centred on markers and labels centred between them, the latter
        /// dropping the last label.
        /// </summary>
        public bool AxisLabelOnMarker
        {
            get { return (bool)GetValue(AxisLabelOnMarkerProperty); }
            set { SetValue(AxisLabelOnMarkerProperty, value); }
        }
        #endregion
    }
}
