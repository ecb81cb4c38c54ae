/*
 * A WPF title control that turns a requested height into a font size instead of keeping a fixed
 * height. The Height coercion converts the requested height into a new FontSize through
 * GetFontSize and then drops the explicit height so the control sizes to its text. Inside a
 * DragCanvas, the border and font handlers check whether the element reaches past the canvas
 * bottom and record where it sat. The Height coercion later uses that record to scale the text to
 * the room left. GetFontSize keeps the last unclamped size and a floor height between calls, so
 * successive resizes scale from those rather than from clamped results.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Constants = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Constants;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    public class TitleElement : Control
    {
        /// <summary>
        /// Set by the border and font handlers when the element extends below its DragCanvas
        /// parent; CoerceHeightProperty reads it and clears it once the element fits again.
        /// </summary>
        private bool isTextClipped;

        #region Dependency Properties

        public static readonly DependencyProperty BorderOpacityProperty;

        public static readonly DependencyProperty BorderRoundCornerProperty;

        public static readonly DependencyProperty BorderStyleProperty;

        public static readonly DependencyProperty TextContentProperty;

        public static readonly DependencyProperty TextOpacityProperty;

        public static readonly DependencyProperty TextShadowProperty;

        public static readonly DependencyProperty TextShadowColorProperty;

        public static readonly DependencyProperty TextTextDecorationsProperty;
        #endregion

        /// <summary>
        /// Font size that later ratios scale from; when clamping occurs it holds the unclamped
        /// value, so repeated resizes stay proportional instead of compounding the clamp.
        /// </summary>
        double calculatedFontSize = Constants.DoubleUnsetValue;

        /// <summary>
        /// Height before the control hit MinControlArea; while set, GetFontSize measures its ratio
        /// against it instead of the passed previous height.
        /// </summary>
        double calculatedPreviousHeight = Constants.DoubleUnsetValue;

        /// <summary>
        /// Canvas.Top recorded at the moment clipping was detected; paired with
        /// recordedCanvasHeight to rebuild the old available height.
        /// </summary>
        double recordedTopOffset = Constants.DoubleUnsetValue;

        double recordedCanvasHeight = Constants.DoubleUnsetValue;

        #region Constructor

        /// <summary>
        /// Hooks the inherited BorderThickness, Height and FontSize properties to this class's
        /// handlers, then registers the control's own render-affecting properties with their
        /// defaults.
        /// </summary>
        static TitleElement()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TitleElement), new FrameworkPropertyMetadata(typeof(TitleElement)));

            var borderThicknessPropertyOverride =
                new FrameworkPropertyMetadata(BorderThicknessPropertyChangedHandler);

            BorderThicknessProperty.OverrideMetadata(typeof(TitleElement), borderThicknessPropertyOverride);

            var heightPropertyOverride =
                new FrameworkPropertyMetadata(null, CoerceHeightProperty);

            HeightProperty.OverrideMetadata(typeof(TitleElement), heightPropertyOverride);

            var fontSizePropertyOverride =
                new FrameworkPropertyMetadata(FontSizePropertyChangedHandler);

            FontSizeProperty.OverrideMetadata(typeof(TitleElement), fontSizePropertyOverride);

            var borderRoundCornerMetadata =
                new FrameworkPropertyMetadata(
                    Constants.DefaultRoundCorner,
                    FrameworkPropertyMetadataOptions.AffectsRender);

            BorderRoundCornerProperty =
                DependencyProperty.Register(
                    "BorderRoundCorner",
                    typeof(RoundCorner),
                    typeof(TitleElement),
                    borderRoundCornerMetadata);

            var borderOpacityMetadata =
                new FrameworkPropertyMetadata(
                    Constants.DefaultOpacity,
                    FrameworkPropertyMetadataOptions.AffectsRender);

            BorderOpacityProperty =
                DependencyProperty.Register(
                    "BorderOpacity",
                    typeof(double),
                    typeof(TitleElement),
                    borderOpacityMetadata);

            var borderStyleMetadata =
                new FrameworkPropertyMetadata(
                    Constants.DefaultLineStyle,
                    FrameworkPropertyMetadataOptions.AffectsRender);

            BorderStyleProperty =
                DependencyProperty.Register(
                    "BorderStyle",
                    typeof(LineStyle),
                    typeof(TitleElement),
                    borderStyleMetadata);

            var textContentMetadata =
                new FrameworkPropertyMetadata(
                    Constants.DefaultTextContent,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    TextContentPropertyChangedHandler);

            TextContentProperty =
                DependencyProperty.Register(
                    "TextContent",
                    typeof(string),
                    typeof(TitleElement),
                    textContentMetadata);

            var textOpacityMetadata =
                new FrameworkPropertyMetadata(
                    Constants.DefaultOpacity,
                    FrameworkPropertyMetadataOptions.AffectsRender);

            TextOpacityProperty =
                DependencyProperty.Register(
                    "TextOpacity",
                    typeof(double),
                    typeof(TitleElement),
                    textOpacityMetadata);

            var textShadowMetadata =
                new FrameworkPropertyMetadata(
                    Constants.DefaultShadowVisibility,
                    FrameworkPropertyMetadataOptions.AffectsRender);

            TextShadowProperty =
                DependencyProperty.Register(
                    "TextShadow",
                    typeof(bool),
                    typeof(TitleElement),
                    textShadowMetadata);

            var textShadowColorMetadata =
                new FrameworkPropertyMetadata(
                    Constants.DefaultShadowColor,
                    FrameworkPropertyMetadataOptions.AffectsRender);

            TextShadowColorProperty =
                DependencyProperty.Register(
                    "TextShadowColor",
                    typeof(Color),
                    typeof(TitleElement),
                    textShadowColorMetadata);

            // A null default leaves the text undecorated until a collection is assigned.
            var textTextDecorationsMetadata =
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender);

            TextTextDecorationsProperty =
                DependencyProperty.Register(
                    "TextTextDecorations",
                    typeof(TextDecorationCollection),
                    typeof(TitleElement),
                    textTextDecorationsMetadata);
        }
        #endregion Constructor

        #region Properties
        public double BorderOpacity

        {
            get { return (double) GetValue(BorderOpacityProperty); }
            set { SetValue(BorderOpacityProperty, value); }
        }

        public RoundCorner BorderRoundCorner
        {
            get {  return (RoundCorner)GetValue(BorderRoundCornerProperty); }
            set { SetValue(BorderRoundCornerProperty, value); }
        }

        public LineStyle BorderStyle
        {
            get { return (LineStyle)GetValue(BorderStyleProperty); }
            set { SetValue(BorderStyleProperty, value); }
        }

        public string TextContent
        {
            get { return (string)GetValue(TextContentProperty); }
            set { SetValue(TextContentProperty, value); }
        }

        public bool TextShadow
        {
            get { return (bool)GetValue(TextShadowProperty); }
            set { SetValue(TextShadowProperty, value); }
        }

        public Color TextShadowColor
        {
            get { return (Color)GetValue(TextShadowColorProperty); }
            set { SetValue(TextShadowColorProperty, value); }
        }

        public double TextOpacity
        {
            get { return (double)GetValue(TextOpacityProperty); }
            set { SetValue(TextOpacityProperty, value); }
        }

        public TextDecorationCollection TextTextDecorations
        {
            get { return (TextDecorationCollection)GetValue(TextTextDecorationsProperty); }
            set { SetValue(TextTextDecorationsProperty, value); }
        }

        #endregion Properties

        /// <summary>
        /// Treats a height request as a font resize: the ratio of the new inner height to the
        /// current inner height scales FontSize. For example, Height set to 50 with top and bottom
        /// borders of 1 each and ActualHeight 42 gives 48 / 40, so a font of 12 becomes 14.4 if
        /// that lies within the font limits.
        /// </summary>
        private static object CoerceHeightProperty(DependencyObject d, object value)
        {
            var titleElement = d as TitleElement;
            var newHeight = (double)value;
            if (titleElement != null)
            {
                var newControlHeight = 0.0;
                var height = 0.0;
                var borderThickness = 0.0;
                // NaN means auto height, which needs no font change and is passed through as is.
                if (!double.IsNaN(newHeight))
                {
                    borderThickness = titleElement.BorderThickness.Top + titleElement.BorderThickness.Bottom;
                    height = titleElement.ActualHeight - borderThickness;
                    newControlHeight = newHeight - borderThickness;
                    // A positive inner height returns the unset marker, so the control keeps
                    // auto-sizing around the new font instead of fixing the requested height; a
                    // non-positive one keeps the requested value.
                    if (newControlHeight > 0)
                    {
                        newHeight = Constants.DoubleUnsetValue;
                    }

                    var canvasParent = titleElement.Parent as DragCanvas;
                    // While clipped, the ratio uses the space from the element's top to the canvas
                    // bottom against the space recorded when clipping began, so the text shrinks
                    // to fit the canvas.
                    if (canvasParent != null && titleElement.isTextClipped)
                    {
                        var canvasHeight = ((DragCanvas)titleElement.Parent).ActualHeight;
                        var titleElementTop = Canvas.GetTop(titleElement);
                        // Once the element fits inside the canvas again, the clip record is
                        // cleared and the plain height ratio applies.
                        if (titleElementTop + titleElement.ActualHeight <= canvasHeight)
                        {
                            titleElement.isTextClipped = false;
                            titleElement.recordedTopOffset = Constants.DoubleUnsetValue;
                            titleElement.recordedCanvasHeight = Constants.DoubleUnsetValue;
                        }
                        else
                        {
                            newControlHeight = canvasHeight - titleElementTop;
                            height = titleElement.recordedCanvasHeight - titleElement.recordedTopOffset;
                        }
                    }

                    // Setting FontSize here runs FontSizePropertyChangedHandler, which re-measures
                    // the text and refreshes the clip state.
                    titleElement.FontSize = titleElement.GetFontSize(newControlHeight, height);
                }
            }

            return newHeight;
        }

        /// <summary>
        /// Releases any fixed Width and Height so the new border width reflows around the content,
        /// then decides whether the element now reaches past its DragCanvas.
        /// </summary>
        private static void BorderThicknessPropertyChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var titleElement = d as TitleElement;
            
            if (!double.IsNaN(titleElement.Width))
            {
                titleElement.Width = Constants.DoubleUnsetValue;
            }

            if (!double.IsNaN(titleElement.Height))
            {
                titleElement.Height = Constants.DoubleUnsetValue;
            }
            
            var canvasParent = titleElement.Parent as DragCanvas;
            if (canvasParent != null)
            {
                var canvasHeight = ((DragCanvas)titleElement.Parent).ActualHeight;
                var titleElementTop = Canvas.GetTop(titleElement);
                // Border widths are added to ActualHeight because the layout pass for the new
                // thickness has not run yet.
                if ((titleElementTop + titleElement.ActualHeight + titleElement.BorderThickness.Top + titleElement.BorderThickness.Bottom) > canvasHeight)
                {
                    titleElement.isTextClipped = true;
                    titleElement.recordedTopOffset = titleElementTop;
                    titleElement.recordedCanvasHeight = canvasHeight;
                    // Returns early so the record just stored is not cleared by the lines below.
                    return;
                }
                
                titleElement.isTextClipped = false;
                titleElement.recordedTopOffset = Constants.DoubleUnsetValue;
                titleElement.recordedCanvasHeight = Constants.DoubleUnsetValue;
            }   

        }

        /// <summary>
        /// Measures the text at the new size with GetTextHeight instead of ActualHeight, which
        /// still reflects the previous layout, and records or clears clipping against the
        /// DragCanvas height.
        /// </summary>
        private static void FontSizePropertyChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var titleElement = d as TitleElement;
            double titleElementHeight;
            var canvasParent = titleElement.Parent as DragCanvas;
            if (canvasParent != null)
            {
                titleElementHeight = titleElement.GetTextHeight();
                var canvasHeight = ((DragCanvas)titleElement.Parent).ActualHeight;
                var titleElementTop = Canvas.GetTop(titleElement);

                if ((titleElementTop + titleElementHeight) > canvasHeight)
                {
                    titleElement.isTextClipped = true;
                    titleElement.recordedTopOffset = titleElementTop;
                    titleElement.recordedCanvasHeight = canvasHeight;
                    return;
                }
                titleElement.isTextClipped = false;
                titleElement.recordedTopOffset = Constants.DoubleUnsetValue;
                titleElement.recordedCanvasHeight = Constants.DoubleUnsetValue;
            }
        }

        /// <summary>
        /// Clears a fixed Width so the control can widen or narrow to the new text.
        /// </summary>
        private static void TextContentPropertyChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var titleElement = d as TitleElement;
            if (!double.IsNaN(titleElement.Width))
            {
                titleElement.Width = Constants.DoubleUnsetValue;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        private double GetFontSize(double newHeight, double previousHeight)
        {
            var retValue = 0.0;
            var overrideFontSize = Constants.DoubleUnsetValue;
            var sizeRatio = 0.0;

            // Get new height with minimum control height
            newHeight = Math.Max(Constants.MinControlArea, newHeight);

            // A stored floor height takes priority so shrinking below MinControlArea keeps
            // measuring against the height reached before the floor.
            if (!double.IsNaN(calculatedPreviousHeight))
            {
                previousHeight = calculatedPreviousHeight;
            }

            if (previousHeight != 0)
            {
                sizeRatio = newHeight / previousHeight;
            }

            if (!double.IsNaN(calculatedFontSize))
            {
               retValue = calculatedFontSize * sizeRatio;
            }
            else
            {
               retValue = FontSize * sizeRatio;
            }
            
            // Checking value need to set to MinFontSize or MaxFontSize
            if (retValue < Constants.MinFontSize)
            {
                // The unclamped value is kept so it becomes the next base and later growth scales
                // from the true proportional size.
                overrideFontSize = retValue;
                retValue = Constants.MinFontSize;
            }
            else if (retValue > Constants.MaxFontSize)
            {
                overrideFontSize = retValue;
                retValue = Constants.MaxFontSize;
            }

            // If no clamp applied or the ratio is zero, the base carries over unchanged as the
            // next base.
            if (overrideFontSize <= Constants.ElementSizeUnsetValue || sizeRatio == 0)
            {
                if (!double.IsNaN(calculatedFontSize))
                {
                    overrideFontSize = calculatedFontSize;
                }
                else
                {
                    overrideFontSize = FontSize;
                }
            }

            calculatedFontSize = overrideFontSize;

            // Remembers the previous height only while the new height sits at the floor; any
            // larger height clears it.
            if (newHeight <= Constants.MinControlArea)
            {
                calculatedPreviousHeight = previousHeight;
            }
            else
            {
                calculatedPreviousHeight = Constants.DoubleUnsetValue;
            }

            return retValue;
        }

        /// <summary>
        /// Predicts the element's rendered height for the current font and text: the formatted text
        /// height plus the text padding and border widths, top and bottom. The brush only serves
        /// the measurement.
        /// </summary>
        private double GetTextHeight()
        {
            var typeFace = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            var formattedText = new FormattedText(
                TextContent,
                CultureInfo.CurrentUICulture,
                Constants.DefaultFlowDirection,
                typeFace,
                FontSize,
                Constants.DefaultFontColor);

            return
                formattedText.Height
                + Constants.TextPadding.Top
                + Constants.TextPadding.Bottom
                + BorderThickness.Top
                + BorderThickness.Bottom;
        }
    }
}
