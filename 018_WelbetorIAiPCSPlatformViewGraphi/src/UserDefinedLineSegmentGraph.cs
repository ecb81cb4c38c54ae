using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
	using System.Collections.Specialized;
	using System.ComponentModel.Design.Serialization;
	using System.Windows.Markup;

	using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
	using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Attributes;
	using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
	using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;
	using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
	using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;
	using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;
	/// <summary>
	/// A graph whose axes are user-defined line segments, represented by AxisInformation objects,
	/// with one data definition per axis in every data set.
	/// </summary>
	[DoNotSupportTagObjectAttribute]
	[SuppressDataLinkPropertyPage(SupressDataLinkPropertyPage.All)]
	[Editor(typeof(UserDefinedLineSegmentGraphPropertyDialog), typeof(ComponentEditor))]
	[ComponentInfo(typeof(UserDefinedLineSegmentGraph), "UserDefinedLineSegmentGraph", "UserDefinedLineSegmentGraphDesc", "Icons\\UserDefinedLineSegmentGraphNormalImage.xaml")]
	[EditPointAttribute(typeof(UDLSGMouseEventStrategy))]
	public class UserDefinedLineSegmentGraph : MultiDataSetGraphControlBase, ISupportEditPoints,
		IQueryableComponent, IManageDelayedData
	{
		/// <summary>
		/// This is a list of informational lines, represented by AxisInformation objects.
		/// These lines are overlaid on the graph and can act as guidelines or for other visual uses.
		/// </summary>
		public static readonly DependencyProperty AxisInformationCollectionProperty;

		/// <summary>
		/// Determine where the Axis Titles should be place: On the left of the axis or to the right
		/// of the axis.
		/// </summary>
		public static readonly DependencyProperty AxisTitleOrientationProperty;

		/// <summary>
		/// Dependency property for hide/show of axis title.
		/// </summary>
		public static readonly DependencyProperty AxisTitleVisibilityProperty;

		//Temp collection for further processing by any derived classes.
		Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation newAxisInfoCollection;
		#region UserDefinedLineSegmentGraph instance constructor and static constructor

		/// <summary>
		/// Initializes a new instance of the UserDefinedLineSegmentGraph class.
		/// </summary>
		public UserDefinedLineSegmentGraph()
			: base(Constants.MinSeriesCount, Constants.MaxSeriesCount, Constants.UDLSMinAxisCount, Constants.MaxAxisDivisionCount)
		{
			this.SetValue(AxisInformationCollectionProperty, new DataCollectionAxisInformation(Constants.UDLSMinAxisCount, Constants.MaxAxisDivisionCount));
			this.Loaded += new RoutedEventHandler(UserDefinedLineSegmentGraph_Loaded);
			// IsModifiable follows design mode only once the control is loaded. Before that it
			// stays true so that parsing can fill the collection.
			if (this.IsLoaded)
			{
				this.AxisInformationCollection.IsModifiable = DesignerProperties.GetIsInDesignMode(this);
			}
			else
			{
				this.AxisInformationCollection.IsModifiable = true;
			}
			// newAxisInfoCollection starts as the live collection, so per-axis counts work before
			// any edit call.
			newAxisInfoCollection = this.AxisInformationCollection;
		}

		/// <summary>
		/// Static constructor to register the dependency properties
		/// </summary>
		static UserDefinedLineSegmentGraph()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(UserDefinedLineSegmentGraph), new FrameworkPropertyMetadata(typeof(UserDefinedLineSegmentGraph)));
			PropertyMetadata axisInformationCollectioMetadata = new PropertyMetadata(null, null, CreateNewAxisInformationCollection);
			AxisInformationCollectionProperty = DependencyProperty.Register("AxisInformationCollection",
															typeof(DataCollectionAxisInformation),
															typeof(UserDefinedLineSegmentGraph),
															axisInformationCollectioMetadata);

			FrameworkPropertyMetadata axisTitleOrientationMetadata = new FrameworkPropertyMetadata();
			AxisTitleOrientationProperty = DependencyProperty.Register("AxisTitleOrientation",
															typeof(LabelOrientation),
															typeof(UserDefinedLineSegmentGraph),
															axisTitleOrientationMetadata);


			FrameworkPropertyMetadata axisTitleVisibilityMetadata = new FrameworkPropertyMetadata();
			AxisTitleVisibilityProperty = DependencyProperty.Register("AxisTitleVisibility",
															typeof(bool),
															typeof(UserDefinedLineSegmentGraph),
															axisTitleVisibilityMetadata);


			// We need to override ShowGraphAreaOnly to ensure the AxisInformation are also updated
			// even if a tag is bound to IsCropToChartBounds which results in the ShowGraphAreaOnly 
			// changing without a conventional binding between the xaml property and graph.ShowGraphAreaOnly
			FrameworkPropertyMetadata showGraphAreaOnlyMetadata = new FrameworkPropertyMetadata(ShowGraphAreaOnlyPropertyChanged);
			// Overridden so axes are rescaled however ShowGraphAreaOnly changes, including through
			// a tag bound to IsCropToChartBounds.
			ShowGraphAreaOnlyProperty.OverrideMetadata(typeof(UserDefinedLineSegmentGraph), showGraphAreaOnlyMetadata);

			// we need to override SeriesCollectionProperty so that the collection changed handler
			// is moved from the old series collection to the new one
			FrameworkPropertyMetadata seriesCollectionPropertyMetadata = new FrameworkPropertyMetadata(null, null, CoerceSeriesCollectionProperty);
			MultiDataSetGraphControlBase.SeriesCollectionProperty.OverrideMetadata(typeof(UserDefinedLineSegmentGraph), seriesCollectionPropertyMetadata);

			FrameworkPropertyMetadata axisOpacityPropertyMetadata = new FrameworkPropertyMetadata(null, CoerceAxisOpacityProperty);
			AxisOpacityProperty.OverrideMetadata(typeof(UserDefinedLineSegmentGraph), axisOpacityPropertyMetadata);
		}
		#endregion
		/// <summary>
		/// This is a list of informational lines, represented by AxisInformation objects.
		/// These lines are overlaid on the graph and can act as guidelines or for other visual uses.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation AxisInformationCollection
		{
			get { return (DataCollectionAxisInformation)GetValue(AxisInformationCollectionProperty); }
			set { SetValue(AxisInformationCollectionProperty, value); }
		}


		/// <summary>
		/// This enum helps to select where the Axis Titles should be place: On the left of the axis or to the right
		/// of the axis.
		/// </summary>
		public LabelOrientation AxisTitleOrientation
		{
			get { return (LabelOrientation)GetValue(AxisTitleOrientationProperty); }
			set { SetValue(AxisTitleOrientationProperty, value); }
		}


		/// <summary>
		/// Property which decides whether the axis title needs to be hidden/shown.
		/// </summary>
		public bool AxisTitleVisibility
		{
			get { return (bool)GetValue(AxisTitleVisibilityProperty); }
			set { SetValue(AxisTitleVisibilityProperty, value); }
		}
		#region private

		/// <summary>
		/// Coerce callback for AxisInformationCollection. It detaches and then reattaches the three
		/// handlers, so a collection assigned more than once keeps exactly one subscription of each
		/// handler.
		/// </summary>
		private static object CreateNewAxisInformationCollection(DependencyObject d, object value)
		{
			var control = d as UserDefinedLineSegmentGraph;
			(value as DataCollectionAxisInformation).PropertyChanged -= control.AxisInformationPropertyChanged;
			(value as DataCollectionAxisInformation).CollectionChanged -= control.AxisCollectionChanged;
			(value as DataCollectionAxisInformation).OnInsertItem -= control.AxisInformationCollection_OnInsertItem;

			(value as DataCollectionAxisInformation).PropertyChanged += control.AxisInformationPropertyChanged;
			(value as DataCollectionAxisInformation).CollectionChanged += control.AxisCollectionChanged;
			(value as DataCollectionAxisInformation).OnInsertItem += control.AxisInformationCollection_OnInsertItem;

			return value as DataCollectionAxisInformation;
		}

		/// <summary>
		/// Coerce callback rather than a changed callback: the old collection is still available
		/// from the property here, so its handler can be detached before the new value is stored. A
		/// non-graph owner gets null.
		/// </summary>
		private static object CoerceSeriesCollectionProperty(DependencyObject d, object value)
		{
			UserDefinedLineSegmentGraph udlg = d as UserDefinedLineSegmentGraph;
			if (udlg != null)
			{
				if (udlg.SeriesCollection != value)
				{
					if (udlg.SeriesCollection != null)
					{
						udlg.SeriesCollection.CollectionChanged -= udlg.SeriesCollection_CollectionChanged;
					}

					DataCollectionSeries newSeriesCollection = value as DataCollectionSeries;
					if (newSeriesCollection != null)
					{
						newSeriesCollection.CollectionChanged += udlg.SeriesCollection_CollectionChanged;
					}
				}
				return value;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// This overriden function is inherited from MultiDataSetGraphControlBase.
		/// This function will be invoked when the engine tries to add default 
		/// data sets into the graph on its first displaying.
		/// We do not need to add any data set on its first display. So
		/// just return here.
		/// </summary>
		protected override void CreateInitialSeriesEntries()
		{
		}

		/// <summary>
		/// A null axis is rejected through cancel. Any other axis is clamped into the area before
		/// it is stored.
		/// </summary>
		private void AxisInformationCollection_OnInsertItem(DataCollection<AxisInformation> sender, int index, AxisInformation item, ref bool cancel)
		{
			if (item != null)
			{
				CorrectAxisBoundary(Constants.AxisX1, item);
				CorrectAxisBoundary(Constants.AxisX2, item);
				CorrectAxisBoundary(Constants.AxisY1, item);
				CorrectAxisBoundary(Constants.AxisY2, item);
				cancel = false;
			}
			else
			{
				cancel = true;
			}
		}

		/// <summary>
		/// Handler for whenever an item gets added to or removed from AxisInformationCollection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AxisCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			Series series = sender as Series;
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				// Data rows are only added automatically in the designer, after Loaded. At
				// runtime, adding an axis leaves the series unchanged.
				if(SeriesCollection != null && DesignerProperties.GetIsInDesignMode(this) && this.IsLoaded )
				{
					// When the first axis is added and no data set exists yet, one data set is
					// created to hold its data.
					if (SeriesCollection.Count == 0)
					{
						series = new Series();
						SeriesCollection.Add(series);
					}
					// Adding a series doesn't trigger OnSeriesCollectionChanged
					// Add the default values after data rows are added. 
					foreach (Series s in SeriesCollection)
					{
						if (s != null)
						{
							DataDefinition dd = new DataDefinition();
							dd.HighLimit = Constants.DoubleUnsetValue;
							dd.LowLimit = Constants.DoubleUnsetValue;
							// Compares against newAxisInfoCollection, the collection being edited,
							// because AxisInformationCollection still holds the previous set
							// during an edit. A series that is already long enough gets nothing,
							// so entries are never duplicated.
							if(s.DataDefinitionCollection.Count<newAxisInfoCollection.Count)
							{
								dd.Value = Constants.DoubleUnsetValue;
								s.DataDefinitionCollection.Add(dd);
							}
						}
					}
				}

			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				if (SeriesCollection != null)
				{
					foreach (Series s in SeriesCollection)
					{
						// Removes the entry at the same index as the removed axis, so the
						// remaining entries stay aligned with their axes. Series that are too
						// short are skipped.
						if (s != null && s.DataDefinitionCollection.Count > e.OldStartingIndex && s.DataDefinitionCollection[e.OldStartingIndex] != null)
						{
							s.DataDefinitionCollection.RemoveAt(e.OldStartingIndex);
						}
					}
				}
			}
		}

		/// <summary>
		/// Handler for PropertyChanged event for AxisInformationCollection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AxisInformationPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var axisInformation = sender as AxisInformation;
			if (axisInformation!=null)
			{
				CorrectAxisBoundary(e.PropertyName, axisInformation);
				this.NotifyPropertyChanged(new PropertyChangedEventArgs(AxisInformationCollectionProperty.Name));
			}
		}

		/// <summary>
		/// This event handler is invoked when a new series collection gets added to SeriesCollection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SeriesCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Runs the base handling first, then fills the new series.
			SeriesCollectionChanged(sender, e);

			// Only the first added item is examined. A series that already has data definitions is
			// left as it is.
			if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems[0] != null)
			{
				Series series = e.NewItems[0] as Series;
				if (series != null && series.DataDefinitionCollection != null && series.DataDefinitionCollection.Count == 0)
				{
					if (newAxisInfoCollection != null && newAxisInfoCollection.Count > 0)
					{
						// Adds one unset entry per axis so that a new data set lines up with the
						// existing axes.
						for (int i = 0; i < newAxisInfoCollection.Count; i++)
						{
							DataDefinition dd = new DataDefinition();
							dd.HighLimit = Constants.DoubleUnsetValue;
							dd.LowLimit = Constants.DoubleUnsetValue;
							dd.Value = Constants.DoubleUnsetValue;
							series.DataDefinitionCollection.Add(dd);
						}
					}
				}
			}
		}

		/// <summary>
		/// Rescales every axis when the control switches between drawing only the graph area and
		/// drawing the whole control, so each segment keeps its position relative to the area it is
		/// drawn in. Example: graph area width 200, control width 400, switching on
		/// ShowGraphAreaOnly gives widthRatio 2, so X1 = 50 becomes 100.
		/// </summary>
		private static void ShowGraphAreaOnlyPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			UserDefinedLineSegmentGraph control = sender as UserDefinedLineSegmentGraph;
			double oldHeightToBeUsed = 0;
			double oldWidthToBeUsed = 0;
			double newHeightToBeUsed = 0;
			double newWidthToBeUsed = 0;
			double heightRatio = 0;
			double widthRatio = 0;
			double val = 0;
			if (control.ShowGraphAreaOnly)
			{
				oldHeightToBeUsed = control.GraphAreaHeight;
				oldWidthToBeUsed = control.GraphAreaWidth;
				newHeightToBeUsed = control.Height;
				newWidthToBeUsed = control.Width;
			}
			else
			{
				oldHeightToBeUsed = control.Height;
				oldWidthToBeUsed = control.Width;
				newHeightToBeUsed = control.GraphAreaHeight;
				newWidthToBeUsed = control.GraphAreaWidth;
			}

			// An empty collection has nothing to scale, so it returns before the ratios are
			// computed.
			if (control.AxisInformationCollection == null || control.AxisInformationCollection.Count == 0)
			{
				return;
			}

			if ((newHeightToBeUsed != oldHeightToBeUsed || newWidthToBeUsed != oldWidthToBeUsed)
				&& oldHeightToBeUsed > 0 && oldWidthToBeUsed > 0 && newHeightToBeUsed > 0 && newWidthToBeUsed > 0)
			{
				heightRatio = newHeightToBeUsed / oldHeightToBeUsed;
				widthRatio = newWidthToBeUsed / oldWidthToBeUsed;

				// Each assignment can raise AxisInformationPropertyChanged, which runs
				// CorrectAxisBoundary on the new value.
				foreach (AxisInformation axisInfo in control.AxisInformationCollection)
				{
					val = axisInfo.X1 * widthRatio;
					axisInfo.X1 = val;
					val = axisInfo.X2 * widthRatio;
					axisInfo.X2 = val;
					val = axisInfo.Y1 * heightRatio;
					axisInfo.Y1 = val;
					val = axisInfo.Y2 * heightRatio;
					axisInfo.Y2 = val;
				}
			}
		}

		/// <summary>
		/// Design mode is known here, so modifiability is set now, and axes read from markup are
		/// clamped now that sizes exist.
		/// </summary>
		private void UserDefinedLineSegmentGraph_Loaded(object sender, RoutedEventArgs e)
		{
			AxisInformationCollection.IsModifiable = DesignerProperties.GetIsInDesignMode(this);

			if (AxisInformationCollection != null)
			{
				foreach (AxisInformation axisInformation in AxisInformationCollection)
				{
					this.CorrectAxisBoundary(Constants.AxisX1, axisInformation);
					this.CorrectAxisBoundary(Constants.AxisX2, axisInformation);
					this.CorrectAxisBoundary(Constants.AxisY1, axisInformation);
					this.CorrectAxisBoundary(Constants.AxisY2, axisInformation);
				}
			}
		}

		/// <summary>
		/// Invoked whenever a dependency property has changed.
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			// Applies the same rule as the constructor when design mode changes later.
			if (e.Property.Name == DesignerProperties.IsInDesignModeProperty.Name)
			{
				if (e.NewValue is bool)
				{
					bool newVal = (bool)e.NewValue;
					if (IsLoaded)
					{
						this.AxisInformationCollection.IsModifiable = newVal;
					}
					else
					{
						this.AxisInformationCollection.IsModifiable = true;
					}
				}
			}
		}

		/// <summary>
		/// Keeps one endpoint of an axis inside the drawing area and stops the segment from
		/// collapsing to a single point. It does nothing before Loaded, because the sizes are still
		/// zero while the markup is parsed.
		/// </summary>
		private void CorrectAxisBoundary(string propertyName, AxisInformation axisInformation)
		{
			//while parsing, control's height and width will be zero
			//so AxisInformation Y2,X2 may be out of boundary
			if (!IsLoaded)
				return;

			double newHeight = 0;
			double newWidth = 0;
			double offset = 1;
			double limit = Constants.MinCanvasSize + 1;
			// In ShowGraphAreaOnly mode the whole control is the graph area, so the control size
			// is the bound. Otherwise the inner graph area is the bound.
			if (ShowGraphAreaOnly)
			{
				newWidth = this.Width;
				newHeight = this.Height;
			}
			else
			{
				newWidth = GraphAreaWidth;
				newHeight = GraphAreaHeight;
			}

			// Below MinCanvasSize + 1 the size is not usable yet, so nothing is clamped.
			if (newWidth < limit || newHeight < limit)
			{
				return;
			}

			// Property names are compared without regard to case.
			if (propertyName.ToUpper() == Constants.AxisX1.ToUpper())
			{
				// The endpoint is clamped to the bound. If the other endpoint already sits on that
				// bound on a horizontal line, it is first moved 1 inward so the segment keeps a
				// length. Example: width 400, X1 = 500, X2 = 400, Y1 == Y2 gives X2 = 399 and X1 =
				// 400.
				if (axisInformation.X1 > newWidth)
				{
					if (axisInformation.X2 == newWidth && axisInformation.Y1 == axisInformation.Y2)
					{
						axisInformation.X2 -= offset;
					}
					axisInformation.X1 = newWidth;
				}
				else if (axisInformation.X1 == axisInformation.X2 && axisInformation.Y1 == axisInformation.Y2)
				{
					axisInformation.X2 += offset;
				}
			}
			else if (propertyName.ToUpper() == Constants.AxisX2.ToUpper())
			{
				if (axisInformation.X2 > newWidth)
				{
					if (axisInformation.X1 == newWidth && axisInformation.Y1 == axisInformation.Y2)
					{
						axisInformation.X1 -= offset;
					}
					axisInformation.X2 = newWidth;
				}
				else if (axisInformation.X1 == axisInformation.X2 && axisInformation.Y1 == axisInformation.Y2)
				{
					axisInformation.X2 += offset;
				}
			}
			else if (propertyName.ToUpper() == Constants.AxisY1.ToUpper())
			{
				// Same rule as for X1, applied vertically: the other Y endpoint moves 1 inward
				// only when the line is vertical (X1 == X2).
				if (axisInformation.Y1 > newHeight)
				{
					if (axisInformation.Y2 == newHeight && axisInformation.X1 == axisInformation.X2)
					{
						axisInformation.Y2 -= offset;
					}
					axisInformation.Y1 = newHeight;
				}
				else if (axisInformation.X1 == axisInformation.X2 && axisInformation.Y1 == axisInformation.Y2)
				{
					axisInformation.Y2 += offset;
				}
			}
			else if (propertyName.ToUpper() == Constants.AxisY2.ToUpper())
			{
				if (axisInformation.Y2 > newHeight)
				{
					if (axisInformation.Y1 == newHeight && axisInformation.X1 == axisInformation.X2)
					{
						axisInformation.Y1 -= offset;
					}
					axisInformation.Y2 = newHeight;
				}
				else if (axisInformation.X1 == axisInformation.X2 && axisInformation.Y1 == axisInformation.Y2)
				{
					axisInformation.Y2 += offset;
				}
			}
		}

		#endregion

		#region IGraphControl members
		/// <summary>
		/// Add a new data set to the graph
		/// </summary>
		public void AddSeries()
		{
			// The handler is passed to the base helpers so that series they add are filled with
			// one entry per axis.
			AddSeriesFromBase(null, SeriesCollection_CollectionChanged);
		}

		/// <summary>
		/// Update a current data set of the graph
		/// </summary>
		/// <param name="index"></param>
		/// <param name="seriesName"></param>
		public void UpdateSeries(int index, string seriesName)
		{
			UpdateSeriesFromBase(index, seriesName, null, SeriesCollection_CollectionChanged);
		}

		/// <summary>
		/// Update the property of specific data set in the graph 
		/// </summary>
		/// <param name="index"></param>
		/// <param name="propertyName"></param>
		/// <param name="propertyValue"></param>
		public void UpdateSeriesProperty(int index, string propertyName, object propertyValue)
		{
			UpdateSeriesPropertyFromBase(index, propertyName, propertyValue, null, SeriesCollection_CollectionChanged);
		}

		/// <summary>
		/// Delete a specific data set from the graph
		/// </summary>
		/// <param name="index"></param>
		public void DeleteSeries(int index)
		{
			DeleteSeriesFromBase(index, null, SeriesCollection_CollectionChanged);
		}
		#endregion
		#region Logical side
		private void addHandler(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation newAxisInformationCollection)
		{
			newAxisInformationCollection.PropertyChanged += new PropertyChangedEventHandler(AxisInformationPropertyChanged);
			newAxisInformationCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(AxisCollectionChanged);
			newAxisInformationCollection.OnInsertItem += new DataCollection<AxisInformation>.OnInsertItemEventHandler(AxisInformationCollection_OnInsertItem);
		}
		private void removeHandler(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation newAxisInformationCollection)
		{
			newAxisInformationCollection.PropertyChanged -= new PropertyChangedEventHandler(AxisInformationPropertyChanged);
			newAxisInformationCollection.CollectionChanged -= new NotifyCollectionChangedEventHandler(AxisCollectionChanged);
			newAxisInformationCollection.OnInsertItem -= new DataCollection<AxisInformation>.OnInsertItemEventHandler(AxisInformationCollection_OnInsertItem);
		}
		
		/// <summary>
		/// Edits go to a clone and then replace the whole collection through its property
		/// descriptor, instead of changing the live collection in place. Handlers are attached to
		/// the clone during the edit, so insert checks and data-definition syncing run on it.
		/// </summary>
		public void AddAxisInformation(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.AxisInformation axisInfo)
		{
			if (this.AxisInformationCollection != null)
			{
				newAxisInfoCollection = (Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation)this.AxisInformationCollection.Clone();
			}
			else
			{
				newAxisInfoCollection = new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation();
			}
			addHandler(newAxisInfoCollection);
			newAxisInfoCollection.Add(axisInfo);

			// UpdateOnActualCollection removes the temporary handlers before the assignment,
			// because the coerce callback attaches them again.
			UpdateOnActualCollection(newAxisInfoCollection);
		}
		/// <summary>
		/// points must hold at least two points. points[0] becomes (X1, Y1) and points[1] becomes
		/// (X2, Y2).
		/// </summary>
		public void UpdateAxisInformation(int index, PointCollection points)
		{
			newAxisInfoCollection = (Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation)this.AxisInformationCollection.Clone();
			addHandler(newAxisInfoCollection);

			AxisInformation axisInformation = newAxisInfoCollection[index];
			axisInformation.X1 = points[0].X;
			axisInformation.X2 = points[1].X;
			axisInformation.Y1 = points[0].Y;
			axisInformation.Y2 = points[1].Y;

			UpdateOnActualCollection(newAxisInfoCollection);
		}
		public void UpdateAxisFromPage(int index, string propertyName, object propertyValue)
		{
			newAxisInfoCollection = (Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation)this.AxisInformationCollection.Clone();
			addHandler(newAxisInfoCollection);
			// The named property is looked up on the AxisInformation at runtime. An unknown name
			// leaves the axis unchanged, but the cloned collection is still assigned back.
			PropertyDescriptor property = TypeDescriptor.GetProperties(newAxisInfoCollection[index]).Find(propertyName,false);
			if(property != null)
			{
				property.SetValue(newAxisInfoCollection[index], propertyValue);
			}
			property = TypeDescriptor.GetProperties(this).Find(AxisInformationCollectionProperty.Name,false);
			// Handlers are removed before the assignment so that the coerce callback does not
			// leave a second subscription on the collection.
			removeHandler(newAxisInfoCollection);
			if (property != null)
			{
				property.SetValue(this, newAxisInfoCollection);
			}
		}
		public void DeleteAxisInformation(int index)
		{
			newAxisInfoCollection = (Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation)this.AxisInformationCollection.Clone();
			addHandler(newAxisInfoCollection);
			newAxisInfoCollection.RemoveAt(index);

			UpdateOnActualCollection(newAxisInfoCollection);
		}
		private void UpdateOnActualCollection(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation newCollection)
		{
			PropertyDescriptor property = TypeDescriptor.GetProperties(this).Find(AxisInformationCollectionProperty.Name, false);

			removeHandler(newCollection);
			if (property != null)
			{
				property.SetValue(this, newCollection);
			}
		}
		#endregion

		#region ISupportEditPoints Members

		private bool isInEditPointsMode;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInEditPointsMode
		{
			get
			{
				return isInEditPointsMode;
			}
			set
			{
				isInEditPointsMode = value;
			}
		}

		/// <summary>
		/// While edit points are being dragged, axis opacity is forced to 0, whatever value was
		/// set.
		/// </summary>
		private static object CoerceAxisOpacityProperty(DependencyObject d, object value)
		{
			UserDefinedLineSegmentGraph udlg = d as UserDefinedLineSegmentGraph;
			if (udlg != null && udlg.IsInEditPointsMode)
			{
				return 0d;
			}
			else
			{
				return value;
			}
		}
		#endregion

		#region IQueryableComponent Members

		/// <summary>
		/// The axis label font properties are reported as not changeable for this graph. Every
		/// other property can be changed.
		/// </summary>
		bool IQueryableComponent.CanChangeProperty(string propertyName)
		{
			bool canChange = true;

			if (propertyName.Equals(AxisLabelFontFamilyProperty.Name) ||
				propertyName.Equals(AxisLabelFontSizeProperty.Name) ||
				propertyName.Equals(AxisLabelFontStretchProperty.Name) ||
				propertyName.Equals(AxisLabelFontStyleProperty.Name) ||
				propertyName.Equals(AxisLabelFontWeightProperty.Name) ||
				propertyName.Equals(AxisLabelTextDecorationsProperty.Name))
			{
				canChange = false;
			}
			return canChange;
		}
		#endregion
	}
}
