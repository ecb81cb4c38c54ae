/*
 * Lets the user create an IPCSArc by dragging in the designer. The preview is a Path with one
 * ArcSegment whose radii are the width and height of the drag rectangle. Rotation (0), IsLargeArc
 * (false) and the counterclockwise sweep are fixed constants. Shift and Ctrl reshape the dragged
 * points before the preview is updated. On release, the new arc is placed at the top-left corner
 * of the two points, with its points stored relative to that corner. It is added in a designer
 * transaction only if both radii reach Constants.MinLineLength. Esc detaches the strategy by
 * clearing the surface's event handler.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// IPCSArc CLASS
    /// </summary>
    public class IPCSArcMouseEventStrategy : ControlSingleMouseEventStrategyBase
    {
        #region private constant

        /// <summary>
        /// TentativeArcDefault arclarSeg
        /// </summary>
        private const bool TentativeArcIsLargeArc = false;

        /// <summary>
        /// TentativeArcDefault direction
        /// </summary>
        private const SweepDirection TentativeArcSweepDirection = SweepDirection.Counterclockwise;
        
        /// <summary>
        /// TentativeArcDefault angle
        /// </summary>
        private const double TentativeArcRotationAngle = 0;

        #endregion


        #region Method Override
        /// <summary>
        /// TentativeElement init
        /// </summary>
        protected override void InitializeTentativeElement()
        {
            // The preview's segment takes the same three constants that GenerateNewElement puts on
            // the new arc, so the preview and the created arc match.
            System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();
            path.Stroke = TentativeElementStroke;
            path.StrokeThickness = 1;
            PathGeometry pathGeometry = new PathGeometry();

            PathFigure pathFigure = new PathFigure();
            pathFigure.Segments = new PathSegmentCollection();

            ArcSegment arcSegment = new ArcSegment();
            pathFigure.Segments.Add(arcSegment);

            pathGeometry.Figures = new PathFigureCollection();
            pathGeometry.Figures.Add(pathFigure);

            path.Data = pathGeometry;

            arcSegment.RotationAngle = TentativeArcRotationAngle;
            arcSegment.IsLargeArc = TentativeArcIsLargeArc;
            arcSegment.SweepDirection = TentativeArcSweepDirection;

            tentativeElement = path;
        }

        /// <summary>
        /// 根据Key的状态Updated 座標情報
        /// </summary>
        /// <param name="startPoint">起点 Updated前</param>
        /// <param name="endPoint">End Updated前</param>
        /// <param name="keyState">Key的状態</param>
        /// <returns>起点和End座標 Updated后。</returns>
        /// <remarks>Create Element控制。
        /// 按下Shift键時，？定X,Y比率为1
        /// 按下Ctrl键時，？定X,Y方向比率为1，1，－1，－1中的一个
        /// </remarks>
        protected override PointCollection GetUpdatedPointsBasedOnKeyState(Point startPoint, Point endPoint, KeyState keyState)
        {
            PointCollection pointCollection = new PointCollection();
            Point pos1 = startPoint;
            Point pos2 = endPoint;
            // Shift is applied first and replaces only the end point. Ctrl then adjusts the start
            // point against that possibly changed end, so holding both keys combines the two
            // effects.
            if (keyState.IsKeyDown(Key.LeftShift) || keyState.IsKeyDown(Key.RightShift))
            {
                pos2 = ControlMouseEventStrategyBase.GetUniformScaleGrowthPoint(startPoint, endPoint);
            }

            if (keyState.IsKeyDown(Key.LeftCtrl) || keyState.IsKeyDown(Key.RightCtrl))
            {
                pos1 = ControlMouseEventStrategyBase.GetUniformDirectionGrowthPoint(startPoint, pos2);
            }

            // The result always holds two points: the start at index 0 and the end at index 1.
            pointCollection.Add(pos1);
            pointCollection.Add(pos2);
            return pointCollection;
        }

        /// <summary>
        /// 根据起End点Updated Prev缀元素座標情報
        /// </summary>
        /// <param name="startPoint">起点</param>
        /// <param name="endPoint">End</param>
        /// <remarks>
        /// 此Method是Updated座標情報和ArcSegment宽一致。
        /// </remarks>
        protected override void UpdateTentativeElement(Point startPoint, Point endPoint)
        {
            // The radii are the absolute span of the drag. For example, start (10,50) and end
            // (70,20) give Size 60×30, whichever way the drag went.
            double width = Math.Abs(endPoint.X - startPoint.X);
            double height = Math.Abs(endPoint.Y - startPoint.Y);

            System.Windows.Shapes.Path path = tentativeElement as System.Windows.Shapes.Path;
            // Relies on the Path, figure and ArcSegment built in InitializeTentativeElement.
            PathFigure pathFigure = ((PathGeometry)path.Data).Figures[0];
            ArcSegment arcSegment = pathFigure.Segments[0] as ArcSegment;
            arcSegment.Size = new Size(width, height);

            pathFigure.StartPoint = startPoint;
            arcSegment.Point = endPoint;
        }

        /// <summary>
        /// 生成实际的元素放到Designer中
        /// </summary>
        /// <remarks>
        /// 移动、ArcSizeＵＰdated、SweepDirection动更新親元素的情况下、
        /// Error处理。
        /// Undoいた时的情况下、Error处理。
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "really need to not allow any exceptions after it is delated")]
        protected override void GenerateNewElement()
        {
            IPCSArc ipcsArc = new IPCSArc();
            ipcsArc.RotationAngle = TentativeArcRotationAngle;
            ipcsArc.IsLargeArc = TentativeArcIsLargeArc;
            ipcsArc.SweepDirection = TentativeArcSweepDirection;

            System.Windows.Shapes.Path path = tentativeElement as System.Windows.Shapes.Path;
            PathFigure pathFigure = ((PathGeometry)path.Data).Figures[0];
            ArcSegment arcSegment = pathFigure.Segments[0] as ArcSegment;

            // Top-left corner of the two end points. For start (10,50) and end (70,20), minLeft is
            // 10 and minTop is 20. The arc then gets StartPoint (0,30) and EndPoint (60,0) and is
            // placed on the canvas at (10,20).
            double minLeft = Math.Min(pathFigure.StartPoint.X, arcSegment.Point.X);
            double minTop  = Math.Min(pathFigure.StartPoint.Y, arcSegment.Point.Y);

            try
            {
                ipcsArc.DoNotDoCoerceArcRoot = true;
                ipcsArc.Size = arcSegment.Size;
                ipcsArc.StartPoint = new Point(pathFigure.StartPoint.X - minLeft, pathFigure.StartPoint.Y - minTop);
                ipcsArc.EndPoint = new Point(arcSegment.Point.X - minLeft, arcSegment.Point.Y - minTop);

                ipcsArc.DoNotDoCoerceArcRoot = false;

                Canvas.SetLeft(ipcsArc, minLeft);
                Canvas.SetTop(ipcsArc, minTop);
            }
            catch(ArgumentOutOfRangeException)
            {
                // If a property setter rejects a value with ArgumentOutOfRangeException, creation
                // is abandoned and nothing is added.
                return;
            }

            // An arc with either radius below MinLineLength is dropped silently. For example, a
            // purely horizontal drag has height 0 and creates nothing.
            if (ipcsArc.Size.Height >= Constants.MinLineLength && ipcsArc.Size.Width >= Constants.MinLineLength)
            {
                AddElementToDesigner(ipcsArc, "IPCSArcMouseEventStrategy Creation Transaction.");
            }
        }

        /// <summary>
        /// Default状态时，Create Default Element
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "really need to not allow any exceptions after it is delated")]
        protected override void GenerateNewDefaultElement()
        {
            IPCSArc ipcsArc = new IPCSArc();
            // Places a new arc with its default properties at the preview's canvas position.
            Canvas.SetLeft(ipcsArc, Canvas.GetLeft(tentativeElement));
            Canvas.SetTop(ipcsArc, Canvas.GetTop(tentativeElement));

            AddElementToDesigner(ipcsArc, "IPCSArcMouseEventStrategy Default Creation Transaction.");
        }

        /// <summary>
        /// Initialize StrategyInstance特制
        /// </summary>
        /// <param name="designer">Create Element所属的Designer</param>
        public override void Initialize(IDesignerSurface designer)
        {
            base.Initialize(designer);

            // After base initialization, the currently selected component is passed back to the
            // selection service in ADD mode.
            ISelectionService selectionService = designer.ServiceManager.LookUpService<ISelectionService>();
            selectionService.SetSelectedComponent(selectionService.GetSelectedComponent(), SelectionModes.ADD);
        }

        /// <summary>
        /// 决定esc commandtime否被？行的时候、如果？行被允许就为每一个command调用的event处理Method。
        /// </summary>
        /// <param name="sender">調用的Object。</param>
        /// <param name="e">CanExecut的参数。</param>
        protected override void CanExecuteEscCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Esc is always enabled here, and routing stops so no other handler receives it.
            e.CanExecute = true;
            e.ContinueRouting = false;
        }

        /// <summary>
        /// esc commandtime、esc command被？行的时候、为每一个command被调用的event处理Method。
        /// </summary>
        /// <param name="sender">調用的Object。</param>
        /// <param name="e">Executr Command的参数。</param>
        /// <remarks>
        /// 根据按下esc键的情况、将strategy返回base strategy。
        /// </remarks>
        protected override void EscCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Clearing the surface's event handler detaches this strategy from the designer
            // surface.
            designerSurface.EventHandler = null;
        }

        /// <summary>
        /// Error修正BUG3877
        /// </summary>
        /// <param name="sender">Target</param>
        /// <param name="args">Event args</param>
        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgsWrapper args)
        {
            // The flag is set before the base handler runs, so it is in effect during that call.
            this.isNoZeroSizeDenied = true;
            base.MouseLeftButtonUp(sender, args);
        }

        /// <summary>
        /// for Updated鼠标
        /// </summary>
        /// <param name="sender">Target</param>
        /// <param name="args">Event args</param>
        public override void MouseEnter(object sender, MouseEventArgsWrapper args)
        {
            base.MouseEnter(sender, args);
            // The cursor is loaded from the stream keyed "IPCSArc" after the base handler has run.
            Stream res = BasicShapeBase.GetCursorStream("IPCSArc");
            designerSurface.Surface.Cursor = new Cursor(res);
        }

        #endregion
    }
}
