/*
 * Gives a filled, closed polygon shape whose outline comes from the Points dependency property.
 * Every value assigned to Points goes through a coerce step first, which rejects undersized input
 * and moves the points so their minimum corner sits at the shape origin, shifting Canvas.Left/Top
 * by the same offset. After that, the changed callback rebuilds the cached closed geometry, which
 * DefiningGeometry draws, and resizes the shape to fit its bounds. Size changes run the other way:
 * ShapeSize edits are range-checked on scaled copies of the points, and applied scale changes
 * write rescaled points back through Points. Geometry is built only once the element is
 * initialized, so OnInitialized makes the first build.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
  /// <summary>
  /// The mouse-event strategy attributes and the RectanglePropertyDialog editor tie this shape into
  /// the designer's interaction and property-editing services.
  /// </summary>
  [ComponentInfo(typeof(IPCSFillArea), "IPCSFillArea", "IPCSFillAreaDesc", "Icons\\FillAreaNormalImage.xaml")]
  [MouseEventStrategy(typeof(IPCSFillAreaMouseEventStrategy))]
  [EditPoint(typeof(BasicShapeEditPointCommonMouseEventStrategy))]
  [Editor(typeof(RectanglePropertyDialog), typeof(ComponentEditor))]
  public class IPCSFillArea : BasicShapeBase, ISupportEditPoints
  {
    #region [[ Part 1 ]]

    #region [ Constructors ]

    /// <summary>
    /// Seeds five default vertices. Because IsInitialized is still false here, the geometry is not
    /// built until OnInitialized.
    /// </summary>
    public IPCSFillArea()
    {
      this.Points = new PointCollection()
                        {
                          new Point(23.0, 35.0),
                          new Point(0.0, 119.0),
                          new Point(198.0, 187.0),
                          new Point(162.0, 0.0),
                          new Point(116.0, 51.0)
                        };
    }

    /// <summary>
    /// Registers Points and RoundCorner, and overrides the inherited metadata for line join, width,
    /// height and opacity for this type only.
    /// </summary>
    static IPCSFillArea() 
    {
      FrameworkPropertyMetadata metadata = new FrameworkPropertyMetadata(PenLineJoin.Bevel);
      Shape.StrokeLineJoinProperty.OverrideMetadata(typeof(IPCSFillArea), metadata);

      // Width and height share one default size and reuse the base class coercion, so the same
      // size rules apply as for the other basic shapes.
      FrameworkPropertyMetadata widthMetadata = new FrameworkPropertyMetadata(Constants.DefaultIPCSFillAreaSize, null, new CoerceValueCallback(BasicShapeBase.ShapeWidthCoerceValueCallback));
      BasicShapeBase.ShapeWidthProperty.OverrideMetadata(typeof(IPCSFillArea), widthMetadata);

      FrameworkPropertyMetadata heightMetadata = new FrameworkPropertyMetadata(Constants.DefaultIPCSFillAreaSize, null, new CoerceValueCallback(BasicShapeBase.ShapeHeightCoerceValueCallback));
      BasicShapeBase.ShapeHeightProperty.OverrideMetadata(typeof(IPCSFillArea), heightMetadata);

      // AffectsRender and AffectsMeasure make each accepted Points change re-render and re-measure
      // the shape. Coercion runs before GeometryChangedCallback, so the callback only ever sees
      // points that are already normalized.
      FrameworkPropertyMetadata meta = new FrameworkPropertyMetadata(null,
                                                                     FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure,
                                                                     new PropertyChangedCallback(GeometryChangedCallback),
                                                                     new CoerceValueCallback(CoerceLocationPointsValueCallback));
      PointsProperty = DependencyProperty.Register("Points", typeof(PointCollection), typeof(IPCSFillArea), meta);

      FrameworkPropertyMetadata roundCornerMeta = new FrameworkPropertyMetadata(RoundCorner.None, FrameworkPropertyMetadataOptions.AffectsRender);
      RoundCornerProperty = DependencyProperty.Register("RoundCorner", typeof(RoundCorner), typeof(IPCSFillArea), roundCornerMeta);

      // Passing null as the default keeps the existing Opacity default and only adds the coerce
      // callback.
      FrameworkPropertyMetadata opacityMetadata = new FrameworkPropertyMetadata(null, new CoerceValueCallback(IPCSFillArea.CoerceOpacityProperty));
      UIElement.OpacityProperty.OverrideMetadata(typeof(IPCSFillArea), opacityMetadata);
    }

    #endregion

    #region [ Properties ]

    BasicShapeEditMode editMode;
    public BasicShapeEditMode EditMode
    {
      get
      {
        return editMode;
      }
      set
      {
        editMode = value;
      }
    }

    /// <summary>
    /// Defines the points of the polyline
    /// </summary>
    [Editor(typeof(IPCSPointCollectionTypeEditor), typeof(UITypeEditor))]
    public PointCollection Points
    {
      get { return (PointCollection)GetValue(PointsProperty); }
      set { SetValue(PointsProperty, value); }
    }

    public RoundCorner RoundCorner
    {
      get { return (RoundCorner)GetValue(RoundCornerProperty); }
      set { SetValue(RoundCornerProperty, value); }
    }

    #endregion

    #endregion

    #region [[ Part 2 ]]

    #region [ Fields ]

    PathGeometry fillAreaGeometry;

    #endregion

    #region [ Public Dependency Properties ]

    #region [ PointsProperty ]

    /// <summary>
    /// Defines the points of the polyline
    /// </summary>
    public static readonly DependencyProperty PointsProperty;

    #endregion

    #region [ RoundCornerProperty ]

    public static readonly DependencyProperty RoundCornerProperty;

    #endregion

    #endregion

    #region [ Overriden Properties ]

    /// <summary>
    /// Lower bound that the base class uses when sizing this shape.
    /// </summary>
    protected override double MinShapeSize
    {
      get { return Constants.MinBasicShapeSize; }
    }

    /// <summary>
    /// Returns Geometry.Empty until GeometryChangedCallback has cached a geometry. When corners are
    /// rounded, the outline is rebuilt from Points on every read and the cached geometry is not
    /// used.
    /// </summary>
    protected override Geometry DefiningGeometry
    {
      get
      {
        if (fillAreaGeometry == null)
        {
          return Geometry.Empty;
        }
        else
        {
          if (RoundCorner != RoundCorner.None)
          {
            return PathGeometryHelper.GetRoundedCornerGeometry(Points, RoundCorner, true);
          }
          else
          {
            return fillAreaGeometry;
          }
        }
      }
    }

    #endregion

    #region [ Serialization ]

    /// <summary>
    /// Returning false stops ShapeHeight, ShapeWidth and EditMode from being serialized. Size is
    /// recomputed from the point bounds in GeometryChangedCallback, so saving the points is enough.
    /// </summary>
    public bool ShouldSerializeShapeHeight(DependencyObject obj)
    {
      return false;
    }

    public bool ShouldSerializeShapeWidth(DependencyObject obj)
    {
      return false;
    }

    public bool ShouldSerializeEditMode(DependencyObject obj)
    {
      return false;
    }

    #endregion

    #region [ Overriding Callbacks ]

    /// <summary>
    /// Builds a closed polyline geometry from the first point plus a copy of the rest, then fits
    /// ShapeWidth/ShapeHeight to its bounds. Fewer than three points, or an object that is not yet
    /// initialized, leaves the cached geometry unchanged.
    /// </summary>
    public static void GeometryChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
      IPCSFillArea instance = obj as IPCSFillArea;
      if (instance == null || instance.Points.Count < 3)
        return;

      if (instance.IsInitialized)
      {
        // The helper takes the start point separately, so it is dropped from the cloned list
        // rather than from Points itself.
        var clonePoints = instance.Points.Clone();
        clonePoints.RemoveAt(0);
        instance.fillAreaGeometry = PathGeometryHelper.CreatePolylineGeometry(instance.Points[0], clonePoints, true, true);
        BasicShapeBase.UpdateShapeSize(obj, instance.fillAreaGeometry.Bounds);
      }
    }

    /// <summary>
    /// Moves the points in place so their minimum X/Y becomes (0,0) and adds that offset to
    /// Canvas.Left/Top. Example: points (10,20),(50,40) at Left 100, Top 200 become (0,0),(40,20)
    /// at Left 110, Top 220, so the shape keeps its position on screen.
    /// </summary>
    private void UpdateCanvas(PointCollection pointCollection)
    {
      if (pointCollection == null || pointCollection.Count == 0)
        return;

      int count = pointCollection.Count;

      double minPosX = double.PositiveInfinity;
      double minPosY = double.PositiveInfinity;
      double left = Canvas.GetLeft(this);
      double top = Canvas.GetTop(this);

      // Calculate the minimum position
      for (int nCnt = 0; nCnt < count; nCnt++)
      {
        minPosX = Math.Min(minPosX, pointCollection[nCnt].X);
        minPosY = Math.Min(minPosY, pointCollection[nCnt].Y);
      }

      // Transform the minimum position.
      Point transPt = new Point(minPosX, minPosY);
      // When the shape carries a non-identity matrix, the offset is mapped through it so the
      // canvas shift matches where the rotated or scaled points actually move.
      if (this.RenderTransform != null &&
             this.RenderTransform is MatrixTransform)
      {
        MatrixTransform transMax = this.RenderTransform as MatrixTransform;
        if (transMax.Matrix != Matrix.Identity)
        {
          transMax.TryTransform(transPt, out transPt);
        }
      }

      left += transPt.X;
      top += transPt.Y;

      // Move the line
      if (minPosX != 0 || minPosY != 0)
      {
        // Calculate the movement relative coordinate from the minimum position.
        Point moveSortedPt;
        // Runs only when the minimum is non-zero, so points that are already normalized leave
        // Canvas.Left/Top untouched.
        for (int nCnt = 0; nCnt < count; nCnt++)
        {
          moveSortedPt  = pointCollection[nCnt];
          moveSortedPt = new Point(moveSortedPt.X - minPosX, pointCollection[nCnt].Y - minPosY);
          pointCollection[nCnt] = moveSortedPt;
        }

        // Update canvas left and top.
        if (DesignerProperties.GetIsInDesignMode(this))
        {
          // In design mode the new position is set through the TypeDescriptor property descriptors
          // for Canvas.Left/Top instead of the attached-property setters.
          PropertyDescriptor leftPropertyDescr = TypeDescriptor.GetProperties(this).Find("Canvas.Left", false);
          leftPropertyDescr.SetValue(this, left);
          PropertyDescriptor topPropertyDescr = TypeDescriptor.GetProperties(this).Find("Canvas.Top", false);
          topPropertyDescr.SetValue(this, top);
        }
        else
        {
          Canvas.SetLeft(this, left);
          Canvas.SetTop(this, top);
        }
      }
    }

    #endregion

    #region [ Callbacks ]

    /// <summary>
    /// Returning instance.Points keeps the current value in place of the proposed one. That happens
    /// for null, for fewer than Constants.MinNumberPolyPoints points, and for a total polyline
    /// length below Constants.MinSize.
    /// </summary>
    protected static object CoerceLocationPointsValueCallback(DependencyObject d, object value)
    {
      IPCSFillArea instance = d as IPCSFillArea;
      string dependencyPropertyName = PointsProperty.Name;
      if (value == null)
        return instance.Points;

      PointCollection pointCollection = (PointCollection)value;

      if (pointCollection.Count < Constants.MinNumberPolyPoints)
        return instance.Points; // Keep old points when below the minimum number of points

      double length = PathGeometryHelper.GetPolylinePointsLength(pointCollection);
      if (length < Constants.MinSize)
        return instance.Points;

      // Each point is passed to the range helper with the property name, so any report can name
      // Points.
      foreach (Point point in pointCollection)
      {
        CoerceCallbackHelper.CheckPointRange(point, dependencyPropertyName,
                                             Constants.MinLocation, Constants.MaxLocation);
      }
      // Called only after every check has passed. It changes the incoming collection itself, so
      // the normalized points are what gets stored.
      instance.UpdateCanvas(pointCollection);

      return value;
    }

    /// <summary>
    /// Rescales the current points to the new size about (0,0). Assigning the result to Points runs
    /// the coerce and changed callbacks, which refit the geometry and shape size.
    /// </summary>
    protected override void SizeScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
      IPCSFillArea instance = obj as IPCSFillArea;

      if (instance == null)
      {
        return;
      }
      
      var tempPointCollection = PathGeometryHelper.GetScalePoints(instance.Points,
                                        (Size)(args.NewValue), new Point());
      instance.Points = tempPointCollection;
    }

    /// <summary>
    /// Checks a proposed size without applying it. It scales a copy of the points, sends each one
    /// to the location range check, then builds the geometry they would form and sends its height
    /// and width to the range check between MinLineLength and MaxSize.
    /// </summary>
    protected override void ShapeSizeChangedCoerce(DependencyObject d, object value, Size size)
    {
      IPCSFillArea ipcsFillArea = (IPCSFillArea)d;
      PointCollection tempPointCollection = PathGeometryHelper.GetScalePoints(ipcsFillArea.Points, size, new Point());
      foreach (var point in tempPointCollection)
      {
        BasicShapeBase.CheckPointRangeWithMessage(point, PointsProperty.Name,
                                                        Constants.MinLocation, Constants.MaxLocation);
      }
      {
        var cloneTempPointCollection = tempPointCollection.Clone();
        cloneTempPointCollection.RemoveAt(0);
        PathGeometry tempFillAreaGeometry = PathGeometryHelper.CreatePolylineGeometry(tempPointCollection[0],
                                  cloneTempPointCollection, true, true);
        CoerceCallbackHelper.CheckRange(tempFillAreaGeometry.Bounds.Height, "ShapeSize",
                                        Constants.MinLineLength, Constants.MaxSize);
        CoerceCallbackHelper.CheckRange(tempFillAreaGeometry.Bounds.Width, "ShapeSize",
                                        Constants.MinLineLength, Constants.MaxSize);
      }
    }
    
    /// <summary>
    /// Lets the designer move, add, delete and edit individual vertices of this shape.
    /// </summary>
    protected override void SetEditModeStatus()
    {
      isCanBeEditPoint = true;
      isCanBeMoved = true;
      isCanBeAdded = true;
      isCanBeDeleted = true;
    }

    /// <summary>
    /// Forces opacity to 0 while points are being edited, so only the edit adorner's preview is
    /// seen. Outside that mode the requested value passes through unchanged.
    /// </summary>
    static object CoerceOpacityProperty(DependencyObject d, object value)
    {
      IPCSFillArea ipcsFillArea = d as IPCSFillArea;
      if (ipcsFillArea != null)
      {
        if (ipcsFillArea.IsInEditPointsMode)
        {
          return 0.0;
        }
      }

      return value;
    }
    #endregion

    #region [ ISupportEditPoints ]

    bool isInEditPointsMode;
    /// <summary>
    /// Hidden from designer serialization, so edit-points state is never saved with the shape.
    /// </summary>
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

    #endregion

    /// <summary>
    /// Builds the first geometry here, because GeometryChangedCallback skipped every Points change
    /// made before initialization, including the constructor defaults.
    /// </summary>
    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);

      GeometryChangedCallback(this, new DependencyPropertyChangedEventArgs());
    }
    #endregion
  }
}
