/*
 * Edits an arc's Size, SweepDirection and IsLargeArc properties on a designer property page.
 * InitializeProperty reads each property with GetProperty into the width and height boxes, the
 * sweep combo box and the large-arc check box, and user edits go back through Update. Width and
 * height are always written together as one Size built from both boxes. The isPageInitialized flag
 * is raised while controls are being filled, so the sweep handler does not write back values that
 * are only being loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors
{
	/// <summary>
	/// Interaction logic for ArcPropertyPage.xaml
	/// </summary>
	public partial class ArcPropertyPage : PropertiesEditorBase
	{
		/// <summary>
		/// Property names shared by GetProperty and Update calls.
		/// </summary>
		private static string propertySize = "Size";
		private static string propertySweepDirection = "SweepDirection";
		private static string propertyIsLargeArc = "IsLargeArc";

		public ArcPropertyPage()
		{
			InitializeComponent();

			// set target
			this.txtHeight.Target = this.heightValue.TargetElement;
			this.txtWidth.Target = this.widthValue.TargetElement;
			this.lblSweep.Target = this.cboxSweepDirection;

			// Raised so SweepDirectionChanged ignores selection events caused by rebuilding the
			// item list.
			isPageInitialized = true;

			cboxSweepDirection.Items.Clear();
			cboxSweepDirection.DisplayMemberPath = SelectionItem.DisplayMemberPath;
			foreach (var item in Enum.GetValues(typeof(SweepDirection)))
			{
				// Each enum value is wrapped with its localized name, shown through
				// DisplayMemberPath.
				cboxSweepDirection.Items.Add(new SelectionItem(item, GetLocalizedEnumDisplayName(typeof(SweepDirection), item)));
			}

			isPageInitialized = false;

			heightValue.TextChanged += this.HeightValueTextChanged;
			heightValue.ButtonClicked += this.HeightValueButtonClicked;
			widthValue.TextChanged += this.WidthValueTextChanged;
			widthValue.ButtonClicked += this.WidthValueButtonClicked;
		}

		/// <summary>
		/// initialize context
		/// </summary>
		public override void InitializeProperty()
		{
			base.InitializeProperty();

			this.categoryName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.PropertyPageLabel_Arc;

			// Suppresses the sweep write-back while stored values are pushed into the controls.
			isPageInitialized = true;

			Size resultSize = (Size)GetProperty(propertySize);
			heightValue.Value = resultSize.Height;
			widthValue.Value = resultSize.Width;

			this.cboxSweepDirection.SelectedItem = SelectionItem.GetSelectedItem(GetProperty(propertySweepDirection), this.cboxSweepDirection);
			this.chkLargeArc.IsChecked = (bool)GetProperty(propertyIsLargeArc);


			isPageInitialized = false;
		}

		private void HeightValueButtonClicked(object sender, EventArgs e)
		{
			// Unlike text edits, a button click writes without the IsLoaded check or rollback.
			Update(propertySize, new Size(widthValue.Value, heightValue.Value));
		}

		private void HeightValueTextChanged(object sender, EventArgs e)
		{
			if (this.IsLoaded)
			{
				// The stored size is read first so a failing Update can restore it; e.g. stored
				// 40x30, typed height 0 throws, the height box returns to 30 and the message is
				// shown.
				Size oldSize = (Size)GetProperty(propertySize);
				try
				{
					Update(propertySize, new Size(widthValue.Value, heightValue.Value));
				}
				catch (Exception ex)
				{
					heightValue.Value = oldSize.Height;
					MessageBox.Show(ex.Message);
				}
			}
		}

		private void WidthValueButtonClicked(object sender, EventArgs e)
		{
			Update(propertySize, new Size(widthValue.Value, heightValue.Value));
		}

		private void WidthValueTextChanged(object sender, EventArgs e)
		{
			if (this.IsLoaded)
			{
				Size oldSize = (Size)GetProperty(propertySize);
				try
				{
					Update(propertySize, new Size(widthValue.Value, heightValue.Value));
				}
				catch (Exception ex)
				{
					widthValue.Value = oldSize.Width;
					MessageBox.Show(ex.Message);
				}
			}
		}

		private void SweepDirectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ComboBox target = (ComboBox)sender;
			// Index -1 means nothing is selected, for example right after the item list is
			// cleared.
			if (target.SelectedIndex != -1 && !isPageInitialized)
			{
				Update(propertySweepDirection, ((SelectionItem)target.SelectedItem).ItemValue);
			}
		}

		private void IsLargeArcClicked(object sender, RoutedEventArgs e)
		{
			if (chkLargeArc.IsChecked.Value)
			{
				Update(propertyIsLargeArc, true);
			}
			else
			{
				Update(propertyIsLargeArc, false);
			}
		}
	}
}
