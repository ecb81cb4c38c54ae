using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
	/// <summary>
	/// Object number Adorner
	/// </summary>
	class ObjectNumberAdorner : Adorner
	{
		#region fields

		/// <summary>
		/// Collection of visual child
		/// </summary>
		private VisualCollection visualChildren;

		/// <summary>
		/// Unique Id number
		/// </summary>
		private uint number;

		/// <summary>
        /// Stores the <see cref="System.Windows.Controls.TextBlock"/> control instance whose text is to be displayed.
		/// </summary>
		private System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
		#endregion

		#region constructor
		/// <summary>
		/// Initial a new instance of <see cref="ObjectNumberAdorner"/> class.
		/// </summary>
		/// <param name="element">Adorned element</param>
		public ObjectNumberAdorner(FrameworkElement element) : base(element)
		{
			visualChildren = new VisualCollection(this);

			textBlock.Foreground = Brushes.White;
			textBlock.FontSize = 12;

			visualChildren.Add(textBlock);

			// The handler keeps the adorner reachable from the element until CleanupAdorner
			// removes it.
			element.IsVisibleChanged += new DependencyPropertyChangedEventHandler(element_IsVisibleChanged);
		}

		#endregion

		#region property

		/// <summary>
		/// Gets or sets the unique object number.
		/// </summary>
		public uint Number
		{
			get
			{
				return number;
			}
			set
			{
				number = value;
				// Setting the number rearranges at once, so the label reflects the new text width.
				textBlock.Text = number.ToString();
				ArrangeTextBlock();
			}
		}

		/// <summary>
		/// Gets <see cref="Brush"/> object instance which contains the font color.
		/// </summary>
		public Brush FontColor
		{
			get
			{
				return textBlock.Foreground;
			}
		}

		#endregion

		#region method

		/// <summary>
		/// Cleanup Temporary Registered Events for Event Listeners
		/// </summary>
		public void CleanupAdorner()
		{
			// The same handler method is removed; a new delegate to the same method and target
			// compares equal, so the removal succeeds.
			AdornedElement.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(element_IsVisibleChanged);
			visualChildren.Clear();
		}

		/// <summary>
		/// All derived class will implement this method to return their visual rendering based on
		/// the transform parameter.
		/// </summary>
		/// <param name="transform">Transformation information passed.</param>
		/// <returns> Transform to apply to the adorner's visual rendering.</returns>
		public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
		{
			UIElement adornedObject = this.AdornedElement;
			Point topLeft;

			// Get the bounds of the adorned element
			Rect adornedBounds = DesignerHelper.GetRect(adornedObject);

			// Get the container of the adorned element
			System.Windows.Controls.Panel parent = DesignerHelper.GetParent(adornedObject);

			// Translate the top left position of the adorned object to the parent container
			topLeft = parent.TranslatePoint(adornedBounds.TopLeft, this.Parent as UIElement);

			// The matrix only translates, so the label follows the element's top-left corner in
			// the parent panel without scale or rotation.
			Matrix translateMatrix = new Matrix(1, 0, 0, 1, topLeft.X, topLeft.Y);

			return new MatrixTransform(translateMatrix);
		}

		#region override

		/// <summary>
		/// Returns a <see cref="Size"/> object instance containing the arranged size.
		/// </summary>
		/// <param name="finalSize">Final size to arrange.</param>
		/// <returns>Arranged size.</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			ArrangeTextBlock();
			return finalSize;
		}

		/// <summary>
		/// Returns the number of visual children.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get
			{
				return visualChildren.Count;
			}
		}

		/// <summary>
		/// Returns the visual collection.
		/// </summary>
		/// <param name="index">Index of object.</param>
		/// <returns>Visual collection object instance.</returns>
		protected override Visual GetVisualChild(int index)
		{
			return visualChildren[index];
		}
		/// <summary>
		/// Return the rendering of this object.
		/// </summary>
		/// <param name="drawingContext"><see cref="DrawingContext"/> object instance to be drawn.</param>
		protected override void OnRender(DrawingContext drawingContext)
		{
		}

		#endregion

		/// <summary>
		/// This handler is registered to the IsVisibleChanged to change the
		/// visibility of both the adorner and the textBlock.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Instance containing event data.</param>
		void element_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// shows adorner
			Visibility visibility;
			// The label follows the element's visibility, collapsing when the element is hidden.
			if ((bool)e.NewValue)
			{
				visibility = Visibility.Visible;
			}
			else
			{
				visibility = Visibility.Collapsed;
			}
            
            // apply visibility
			textBlock.Visibility = visibility;
			ArrangeTextBlock();
		}

		/// <summary>
		/// Arrange <see cref="System.Windows.Controls.TextBlock"/> object.
		/// </summary>
		private void ArrangeTextBlock()
		{
			// The label sits to the left of the element with a 4 unit gap; for example a 20 wide
			// label is placed from x -24 to -4, with its top level with the element's top.
			textBlock.Arrange(new Rect(-textBlock.ActualWidth - 4,
				0, textBlock.ActualWidth, textBlock.ActualHeight));

			// Left-to-right flow is forced so a right-to-left parent does not mirror the label's
			// position or digits.
			FlowDirection = FlowDirection.LeftToRight;
		}

		#endregion
	}
}
