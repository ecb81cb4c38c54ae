/*
 * Paints a background grid for a drawing area that ignores the mouse, either as tiled lines or as
 * tiled corner dots. Each public setter stores its value and calls Draw, which rebuilds the single
 * child of an internal Canvas from the current fields. ParentSize must be set to a real size
 * before anything appears: Draw skips NaN sizes, and ParentSize redraws only when the size
 * actually changes.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;

  public partial class GridLine : UserControl
  {
    private bool isLine;
    private double gridThickness;
    private double constantThickness;
    private double gridSize;
    private Brush gridColor;
    private Size parentSize;
    /// <summary>
    /// Sole content of the control; Draw clears and refills its children on every call.
    /// </summary>
    private Canvas parent = new Canvas();

    public GridLine()
    {
      InitializeComponent();

      Content = parent;
      SnapsToDevicePixels = true;
      // Hit testing is off so the grid never takes mouse input meant for the elements drawn over
      // it.
      IsHitTestVisible = false;
      RenderOptions.SetEdgeMode(this, EdgeMode.Unspecified);
      isLine = true;
      gridThickness = 0.25;
      // Draw overwrites constantThickness in both branches before using it.
      constantThickness = 0.25;
      gridSize = 10;
      gridColor = Brushes.WhiteSmoke;
    }

    public Size ParentSize
    {
      get { return parentSize; }
      set
      {
        if (parentSize.Width != value.Width || parentSize.Height != value.Height)
        {
          parentSize = value;
          Draw();
        }
      }
    }

    public bool IsLine
    {
      get { return isLine; }
      set
      {
        isLine = value;
        Draw();
      }
    }

    public double GridThickness
    {
      get { return gridThickness; }
      set
      {
        gridThickness = value;
        Draw();
      }
    }

    public Brush GridColor
    {
      get { return gridColor; }
      set
      {
        gridColor = value;
        Draw();
      }
    }

    public double GridSize
    {
      get { return gridSize; }
      set
      {
        gridSize = value;
        Draw();
      }
    }

    private void Draw()
    {
      double parentWidth = parentSize.Width;
      double parentHeight = parentSize.Height;

      if (double.IsNaN(parentWidth) || double.IsNaN(parentHeight))
      {
        return;
      }

      parent.Children.Clear();
      DrawingBrush drawingBrush = new DrawingBrush();
      GeometryDrawing geometryDrawing = new GeometryDrawing();

      // Clamps the stored field, not just this draw, so a GridThickness set below 1 reads back as
      // 1 after the next Draw.
      if (gridThickness < 1)
      {
        gridThickness = 1;
      }

      if (isLine)
      {
        constantThickness = 0.5;
        // The pen width is constantThickness divided by gridThickness, so a larger GridThickness
        // gives a thinner line: 0.5 / 1 = 0.5, and 0.5 / 2 = 0.25.
        geometryDrawing.Pen = new Pen(gridColor, constantThickness / gridThickness);

        GeometryGroup geometryGroup = new GeometryGroup();
        // One tile holds a vertical and a horizontal line from its top-left corner; with gridSize
        // 10 each runs from 0 to 9 and the tile repeats every 10 units. Sizes of 1 or less use
        // lines of length 1 instead.
        if (gridSize > 1)
        {
          geometryGroup.Children.Add(new LineGeometry(new Point(0, 0), new Point(0, gridSize - 1)));
          geometryGroup.Children.Add(new LineGeometry(new Point(0, 0), new Point(gridSize - 1, 0)));
        }
        else
        {
          geometryGroup.Children.Add(new LineGeometry(new Point(0, 0), new Point(0, 1)));
          geometryGroup.Children.Add(new LineGeometry(new Point(0, 0), new Point(1, 0)));
        }

        geometryDrawing.Geometry = geometryGroup;
        drawingBrush.Drawing = geometryDrawing;
        drawingBrush.TileMode = TileMode.Tile;
        drawingBrush.ViewportUnits = BrushMappingMode.Absolute;
        drawingBrush.Viewport = new Rect(0, 0, gridSize, gridSize);

        Canvas canvas2 = new Canvas();
        canvas2.Width = parentWidth;
        canvas2.Height = parentHeight;
        canvas2.Background = drawingBrush;

        // The border outlines the whole grid area in the grid colour and at the same width as the
        // grid lines.
        Border canvasBorder = new Border();
        canvasBorder.Child = canvas2;
        canvasBorder.BorderThickness = new Thickness(constantThickness / gridThickness);
        canvasBorder.BorderBrush = gridColor;
        parent.Children.Add(canvasBorder);
      }
      else
      {
        constantThickness = 0.75;
        geometryDrawing.Pen = new Pen(gridColor, constantThickness / gridThickness);

        GeometryGroup geometryGroup = new GeometryGroup();
        // Dot mode draws four 0.1-unit squares at the corners of a gridSize tile, stroked with a
        // pen based on 0.75.
        geometryGroup.Children.Add(new RectangleGeometry(new Rect(0, 0, 0.1, 0.1)));
        geometryGroup.Children.Add(new RectangleGeometry(new Rect(0, gridSize, 0.1, 0.1)));
        geometryGroup.Children.Add(new RectangleGeometry(new Rect(gridSize, 0, 0.1, 0.1)));
        geometryGroup.Children.Add(new RectangleGeometry(new Rect(gridSize, gridSize, 0.1, 0.1)));

        geometryDrawing.Geometry = geometryGroup;
        drawingBrush.Drawing = geometryDrawing;
        drawingBrush.TileMode = TileMode.Tile;
        drawingBrush.ViewportUnits = BrushMappingMode.Absolute;
        drawingBrush.Viewport = new Rect(0, 0, gridSize, gridSize);

        Canvas canvas2 = new Canvas();
        canvas2.Width = parentWidth;
        canvas2.Height = parentHeight;
        canvas2.Background = drawingBrush;

        parent.Children.Add(canvas2);
      }
    }
  }
}
