/*
 * Holds thirteen dependency properties that place two grid-hosted pieces, an arrow and a line, by
 * row, column, row span, column span and horizontal and vertical alignment, plus one property for
 * the arrow's direction. The static constructor registers every property once, when the type is
 * first used. Each CLR wrapper below only forwards to GetValue or SetValue, so values set from
 * code, XAML, bindings or styles all land in the same property store. As a DependencyObject, an
 * instance belongs to the thread that created it and must be read and written on that thread.
 */
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// The class for PDA element info.
    /// </summary>
    public class PDAElementPositionInfo : DependencyObject
    {
        /// <summary>
        /// These identifiers are static readonly and are assigned only in the static constructor,
        /// which the runtime runs before any instance is created or any static member is read, so
        /// the wrappers never see a null identifier.
        /// </summary>
        public static readonly DependencyProperty ArrowGridRowProperty;
        public static readonly DependencyProperty ArrowGridColumnProperty;
        public static readonly DependencyProperty ArrowGridRowSpanProperty;
        public static readonly DependencyProperty ArrowGridColumnSpanProperty;
        public static readonly DependencyProperty ArrowHorizontalAlignmentProperty;
        public static readonly DependencyProperty ArrowVerticalAlignmentProperty;
        /// <summary>
        /// ArrowDirection is the only property without a line counterpart, so the arrow group has
        /// seven properties and the line group six.
        /// </summary>
        public static readonly DependencyProperty ArrowDirectionProperty;
        public static readonly DependencyProperty LineGridRowProperty;
        public static readonly DependencyProperty LineGridColumnProperty;
        public static readonly DependencyProperty LineGridRowSpanProperty;
        public static readonly DependencyProperty LineGridColumnSpanProperty;
        public static readonly DependencyProperty LineHorizontalAlignmentProperty;
        public static readonly DependencyProperty LineVerticalAlignmentProperty;

        /// <summary>
        /// The PDA element position properties static constructor.
        /// </summary>
        static PDAElementPositionInfo()
        {
            // A parameterless PropertyMetadata carries no default value, so WPF falls back to the
            // default of the registered type: 0 for the int properties, and the zero-valued member
            // for the enum ones, which is Left for HorizontalAlignment and Top for
            // VerticalAlignment. No validation or change callback is attached, so negative or zero
            // rows and spans are stored as given.
            PropertyMetadata arrowGridRowPropertyMetadata = new PropertyMetadata();
            // The registered name must stay equal to the wrapper property name, since XAML and
            // bindings find the property by that string. Registering the same name twice on this
            // owner type throws during type initialization.
            ArrowGridRowProperty = DependencyProperty.Register("ArrowGridRow", typeof(int), typeof(PDAElementPositionInfo), arrowGridRowPropertyMetadata);

            PropertyMetadata arrowGridColumnPropertyMetadata = new PropertyMetadata();
            ArrowGridColumnProperty = DependencyProperty.Register("ArrowGridColumn", typeof(int), typeof(PDAElementPositionInfo), arrowGridColumnPropertyMetadata);

            PropertyMetadata arrowGridRowSpanPropertyMetadata = new PropertyMetadata();
            ArrowGridRowSpanProperty = DependencyProperty.Register("ArrowGridRowSpan", typeof(int), typeof(PDAElementPositionInfo), arrowGridRowSpanPropertyMetadata);

            PropertyMetadata arrowGridColumnSpanPropertyMetadata = new PropertyMetadata();
            ArrowGridColumnSpanProperty = DependencyProperty.Register("ArrowGridColumnSpan", typeof(int), typeof(PDAElementPositionInfo), arrowGridColumnSpanPropertyMetadata);

            PropertyMetadata arrowHorizontalAlignmentPropertyMetadata = new PropertyMetadata();
            // The type passed to Register fixes what SetValue accepts: storing a value that is not
            // a HorizontalAlignment throws, which is what lets the getter cast without checking.
            ArrowHorizontalAlignmentProperty = DependencyProperty.Register("ArrowHorizontalAlignment", typeof(HorizontalAlignment), typeof(PDAElementPositionInfo), arrowHorizontalAlignmentPropertyMetadata);

            PropertyMetadata arrowVerticalAlignmentPropertyMetadata = new PropertyMetadata();
            ArrowVerticalAlignmentProperty = DependencyProperty.Register("ArrowVerticalAlignment", typeof(VerticalAlignment), typeof(PDAElementPositionInfo), arrowVerticalAlignmentPropertyMetadata);

            PropertyMetadata arrowDirectionPropertyMetadata = new PropertyMetadata();
            ArrowDirectionProperty = DependencyProperty.Register("ArrowDirection", typeof(Direction), typeof(PDAElementPositionInfo), arrowDirectionPropertyMetadata);

            PropertyMetadata lineGridRowPropertyMetadata = new PropertyMetadata();
            // The line properties repeat the arrow layout fields without a direction, each on its
            // own identifier, so setting an arrow value never changes the matching line value.
            LineGridRowProperty = DependencyProperty.Register("LineGridRow", typeof(int), typeof(PDAElementPositionInfo), lineGridRowPropertyMetadata);

            PropertyMetadata lineGridColumnPropertyMetadata = new PropertyMetadata();
            LineGridColumnProperty = DependencyProperty.Register("LineGridColumn", typeof(int), typeof(PDAElementPositionInfo), lineGridColumnPropertyMetadata);

            PropertyMetadata lineGridRowSpanPropertyMetadata = new PropertyMetadata();
            LineGridRowSpanProperty = DependencyProperty.Register("LineGridRowSpan", typeof(int), typeof(PDAElementPositionInfo), lineGridRowSpanPropertyMetadata);

            PropertyMetadata lineGridColumnSpanPropertyMetadata = new PropertyMetadata();
            LineGridColumnSpanProperty = DependencyProperty.Register("LineGridColumnSpan", typeof(int), typeof(PDAElementPositionInfo), lineGridColumnSpanPropertyMetadata);

            PropertyMetadata lineHorizontalAlignmentPropertyMetadata = new PropertyMetadata();
            LineHorizontalAlignmentProperty = DependencyProperty.Register("LineHorizontalAlignment", typeof(HorizontalAlignment), typeof(PDAElementPositionInfo), lineHorizontalAlignmentPropertyMetadata);

            PropertyMetadata lineVerticalAlignmentPropertyMetadata = new PropertyMetadata();
            LineVerticalAlignmentProperty = DependencyProperty.Register("LineVerticalAlignment", typeof(VerticalAlignment), typeof(PDAElementPositionInfo), lineVerticalAlignmentPropertyMetadata);
        }
        
        /// <summary>
        /// Gets or sets the positon information for arrow.
        /// </summary>
        public int ArrowGridRow
        {
            get
            {
                // The unboxing cast cannot fail because the stored value is always an int: either
                // the type default or a value that SetValue accepted for the int-typed
                // registration.
                return (int)GetValue(ArrowGridRowProperty);
            }

            set
            {
                // XAML loading and bindings call SetValue on the identifier directly and skip this
                // setter, so logic added here would not run for those paths; such logic belongs in
                // a property-changed callback in the metadata.
                SetValue(ArrowGridRowProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the positon information for arrow.
        /// </summary>
        public int ArrowGridColumn
        {
            get
            {
                return (int)GetValue(ArrowGridColumnProperty);
            }

            set
            {
                SetValue(ArrowGridColumnProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the positon information for arrow.
        /// </summary>
        public int ArrowGridRowSpan
        {
            get
            {
                return (int)GetValue(ArrowGridRowSpanProperty);
            }

            set
            {
                SetValue(ArrowGridRowSpanProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the positon information for arrow.
        /// </summary>
        public int ArrowGridColumnSpan
        {
            get
            {
                return (int)GetValue(ArrowGridColumnSpanProperty);
            }

            set
            {
                SetValue(ArrowGridColumnSpanProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the positon information for arrow.
        /// </summary>
        public HorizontalAlignment ArrowHorizontalAlignment
        {
            get
            {
                // The enum cast likewise cannot throw, but an undefined numeric value cast to
                // HorizontalAlignment by a caller is still stored and read back, since no
                // ValidateValueCallback checks it.
                return (HorizontalAlignment)GetValue(ArrowHorizontalAlignmentProperty);
            }

            set
            {
                SetValue(ArrowHorizontalAlignmentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the positon information for arrow.
        /// </summary>
        public VerticalAlignment ArrowVerticalAlignment
        {
            get
            {
                return (VerticalAlignment)GetValue(ArrowVerticalAlignmentProperty);
            }

            set
            {
                SetValue(ArrowVerticalAlignmentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the ArrowDirection.
        /// </summary>
        public Direction ArrowDirection
        {
            get
            {
                return (Direction)GetValue(ArrowDirectionProperty);
            }

            set
            {
                SetValue(ArrowDirectionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the positon information for line.
        /// </summary>
        public int LineGridRow
        {
            get
            {
                // Reading a property that was never set, or was cleared with ClearValue and is not
                // supplied by a style, returns the metadata default, which is 0 for this row.
                return (int)GetValue(LineGridRowProperty);
            }

            set
            {
                SetValue(LineGridRowProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the positon information for line.
        /// </summary>
        public int LineGridColumn
        {
            get
            {
                return (int)GetValue(LineGridColumnProperty);
            }

            set
            {
                SetValue(LineGridColumnProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the positon information for line.
        /// </summary>
        public int LineGridRowSpan
        {
            get
            {
                return (int)GetValue(LineGridRowSpanProperty);
            }

            set
            {
                // Each SetValue goes through the dependency property system's change notification,
                // so bindings targeting LineGridRowSpan update without an INotifyPropertyChanged
                // implementation.
                SetValue(LineGridRowSpanProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the positon information for line.
        /// </summary>
        public int LineGridColumnSpan
        {
            get
            {
                return (int)GetValue(LineGridColumnSpanProperty);
            }

            set
            {
                SetValue(LineGridColumnSpanProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the positon information for line.
        /// </summary>
        public HorizontalAlignment LineHorizontalAlignment
        {
            get
            {
                // Like the arrow alignment, this reads back Left until a value is set.
                return (HorizontalAlignment)GetValue(LineHorizontalAlignmentProperty);
            }

            set
            {
                SetValue(LineHorizontalAlignmentProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the positon information for line.
        /// </summary>
        public VerticalAlignment LineVerticalAlignment
        {
            get
            {
                return (VerticalAlignment)GetValue(LineVerticalAlignmentProperty);
            }

            set
            {
                // Setting the same value again leaves the effective value unchanged, so repeating
                // an assignment of an unchanged alignment raises no change notification.
                SetValue(LineVerticalAlignmentProperty, value);
            }
        }
    }
}
