namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    using System.Windows;

    /// <summary>
    /// Provider dependency object for arrow element.
    /// <remarks>
    /// Include: Margin, Visibility.
    /// </remarks>
    /// </summary>
    public class ArrowElementPositionInfo : DependencyObject
    {
        /// <summary>
        /// Margin property.
        /// </summary>
        public static readonly DependencyProperty MarginProperty;

        /// <summary>
        /// Visibility property.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowElementPositionInfo"/> class.
        /// </summary>
        public ArrowElementPositionInfo()
        {
        }

        #region Implementation
        
        /// <summary>
        /// Initializes static members of the <see cref="ArrowElementPositionInfo"/> class.
        /// </summary>
        static ArrowElementPositionInfo()
        {
            // Without metadata defaults, Margin starts as an all-zero Thickness and Visibility as
            // Visible, the first enum member.
            PropertyMetadata marginPropertyMetadata = new PropertyMetadata();
            // These are separate dependency properties registered on this data class, not the
            // FrameworkElement properties of the same names, so setting them has no layout effect
            // unless they are bound to an element.
            MarginProperty = DependencyProperty.Register("Margin", typeof(Thickness), typeof(ArrowElementPositionInfo), marginPropertyMetadata);

            PropertyMetadata visibilityPropertyMetadata = new PropertyMetadata();
            VisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility), typeof(ArrowElementPositionInfo), visibilityPropertyMetadata);
        }
        #endregion

        #region Property

        /// <summary>
        /// Gets or sets Margin.
        /// </summary>
        public Thickness Margin
        {
            get
            {
                return (Thickness)this.GetValue(MarginProperty);
            }

            set
            {
                this.SetValue(MarginProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets Visibility.
        /// </summary>
        public Visibility Visibility
        {
            get
            {
                return (Visibility)this.GetValue(VisibilityProperty);
            }

            set
            {
                this.SetValue(VisibilityProperty, value);
            }
        }
        #endregion
    }
}
