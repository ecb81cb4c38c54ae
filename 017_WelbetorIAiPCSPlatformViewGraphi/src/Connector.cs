/*
 * Draws a connector line whose shape comes from the vertex list in Points together with an
 * IConnectorType, which builds the PathGeometry and supplies the router. MoveEndPoint checks its
 * inputs and converts the target position into the parent canvas's coordinates. It returns early
 * when neither the position nor the direction changed. Otherwise it resets that end's routing
 * direction, reroutes through the router and passes the new list to
 * ConnectorCommon.UpdateConnectorProperties. Each change to Points rebuilds PathData and
 * recomputes the shape size from the points. In design mode, guid and direction changes go through
 * property descriptors or designer commands.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    #region Connector Designer Interface Definition

    // These attributes attach ConnectorAdorner, the ConnectorPropertyDialog editor and component
    // information to the type for the designer.
    [ExtentionAdorner(typeof(ConnectorAdorner))]
    [Editor(typeof(ConnectorPropertyDialog), typeof(ComponentEditor))]
    [ComponentInfo(typeof(Connector), 
                   "ConnectorControlName", 
                   "ConnectorControlDesc", 
                   "")]
    #endregion

    /// <summary>
    /// Connector Control
    /// </summary>
    public class Connector : IPCSPathShape, IConnector
    {
        /// <summary>
        /// The constructor reads this configuration key with a default of 1. A stored 0 turns off
        /// the inherited shouldUseGuidelineSet; any other value leaves it unchanged.
        /// </summary>
        const string registryKey = "ShouldUseGuidelineSetForIPCSConnectorKey";
        #region DependencyProperty Members

        /// <summary>
        /// <see cref="FirstConnectionPointGuid"/>를 정의합니다. 
        /// </summary>
        public static readonly DependencyProperty FirstConnectionPointGuidProperty =
            DependencyProperty.Register(
            "FirstConnectionPointGuid",
            typeof(Guid),
            typeof(Connector),
            new FrameworkPropertyMetadata(Guid.Empty));

        /// <summary>
        /// <see cref="SecondConnectionPointGuid"/>를 정의합니다. 
        /// </summary>
        public static readonly DependencyProperty SecondConnectionPointGuidProperty =
            DependencyProperty.Register(
            "SecondConnectionPointGuid",
            typeof(Guid),
            typeof(Connector),
            new FrameworkPropertyMetadata(Guid.Empty));

        /// <summary>
        /// <see cref="Points"/>를 정의합니다.
        /// </summary>
        public static readonly DependencyProperty PointsProperty =
            DependencyProperty.Register(
            "Points",
            typeof(PointCollection),
            typeof(Connector),
            new FrameworkPropertyMetadata(
                (PointCollection)null,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(PointsChangedHandler)));

        /// <summary>
        /// <see cref="IsAutoRoutingEnabled"/>를 정의합니다.
        /// </summary>
        public static readonly DependencyProperty IsAutoRoutingEnabledProperty =
            DependencyProperty.Register(
            "IsAutoRoutingEnabled",
            typeof(bool),
            typeof(Connector),
            new FrameworkPropertyMetadata(true, new PropertyChangedCallback(IsAutoRoutingEnabledChangedHandler)));
        #endregion

        /// <summary>
        /// Must be assigned through ConnectorType before MoveEndPoint is used, which throws while
        /// this is null. While it is null, GeneratePathData clears PathData.
        /// </summary>
        private IConnectorType connectorType;
        /// <summary>
        /// GeneratePathData fills this from the out parameter of CreatePathGeometry and resets it
        /// to 0 when there is no geometry. PathLength exposes it, because CalculatePathLength is
        /// empty.
        /// </summary>
        private double pathLength;

        #region Constructor
        static Connector()
        {
            // Makes the connector look up its default style under its own type key instead of the
            // base shape's key.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Connector), new FrameworkPropertyMetadata(typeof(Connector)));
            // The coercion returns UnsetValue, so WPF rejects every value assigned to Width and
            // keeps the previous effective value. Size is driven from Points in
            // PointsChangedHandler instead.
            FrameworkPropertyMetadata frameworkPropertyMetadata = new FrameworkPropertyMetadata(null, new CoerceValueCallback(CoerceControlWidth));
            WidthProperty.OverrideMetadata(typeof(Connector), frameworkPropertyMetadata);

            // Height is locked the same way as Width.
            frameworkPropertyMetadata = new FrameworkPropertyMetadata(null, new CoerceValueCallback(CoerceControlHeight));
            HeightProperty.OverrideMetadata(typeof(Connector), frameworkPropertyMetadata);

            // Any RenderTransform is coerced back to Identity, so a connector cannot be rotated or
            // scaled by a transform. This matches RotateTracable returning false.
            frameworkPropertyMetadata = new FrameworkPropertyMetadata(Transform.Identity, null, new CoerceValueCallback(CoerceRenderTransform));
            UIElement.RenderTransformProperty.OverrideMetadata(typeof(Connector), frameworkPropertyMetadata);
            // Connectors default ArrowSameStyle to false, so the start and end arrow styles are
            // kept separately.
            frameworkPropertyMetadata = new FrameworkPropertyMetadata(false);
            ArrowSameStyleProperty.OverrideMetadata(typeof(Connector), frameworkPropertyMetadata);
        }

        public Connector()
        {
            // The value is cast to int, so the configuration lookup must yield an int when the key
            // is missing or present.
            int registryValue = (int)ConfigurationManager.GetvalueByKey(registryKey,1);
            if (registryValue == 0)
            {
                this.shouldUseGuidelineSet = false;
            
            }
        }
        #endregion

        /// <summary>
        /// Returns false under the static ShouldSerialize pattern, so PathData is not written out.
        /// It is rebuilt by GeneratePathData from Points and ConnectorType.
        /// </summary>
        public static bool ShouldSerializePathData(DependencyObject obj)
        {
            return false;
        }

        #region IConnector Implements

        /// <summary>
        /// 끝점을 이동한다.
        /// </summary>
        /// <param name="endPointId">이동할 끝점의 식별자</param>
        /// <param name="referenceSurface">좌표계산의 기준이 될 부모 컨트롤</param>
        /// <param name="position">기준 평면에서의 끝점의 좌표</param>
        /// <param name="direction">끝점이 향해야 할 방향</param>
        public virtual void MoveEndPoint(ConnectorEndPointId endPointId, Panel referenceSurface, Point position, Directions direction)
        {
            // The direction is converted before validation, so the conversion also runs on calls
            // that then throw.
            RoutingDirection routingDirection = ConnectorCommon.GetRoutingDirection(direction);

            // Each failed check throws ArgumentException, including the checks on the connector's
            // own state (parent, points, type) rather than its arguments.
            if (referenceSurface == null)
            {
                throw new ArgumentException(Properties.Resources.InvalidObjectReferenceFormat("Panel"));
            }

            if ((this.Parent as Canvas) == null)
            {
                throw new ArgumentException(Properties.Resources.ConnectorMustBeCanvasChild);
            }

            if (this.Points == null || this.Points.Count < ConnectorCommon.MinimumPointsCount)
            {
                throw new ArgumentException(Properties.Resources.InvalidConnectorPoints);
            }

            if (this.connectorType == null)
            {
                throw new ArgumentException(Properties.Resources.InvalidObjectReferenceFormat("ConnectorType"));
            }

            // Converts the position from referenceSurface's coordinate space into the parent
            // Canvas's space, which is the space the points are compared and routed in.
            Point newPosition = referenceSurface.TranslatePoint(position, (Panel)this.Parent);
            // newPoints is the working list. GetRoutingPoints rewrites it and it is then handed to
            // UpdateConnectorProperties.
            PointCollection newPoints = ConnectorCommon.PointsToCanvas(this, this.Points);

            // 화면 갱신의 불필요한 재호출을 방지.
            if (IsUpdateNeeded(endPointId, newPosition, routingDirection, newPoints) == false)
            {
                return;
            }

            //추적할 선분이 변경됨으로 방향 설정을 되돌림.
            this.SetRoutingDirection(endPointId, routingDirection);

            // Fills newPoints with the route for the moved end. Because IsUpdateNeeded ran before
            // SetRoutingDirection, the skip test above compared against the old direction.
            GetRoutingPoints(endPointId, newPosition, newPoints);

            ConnectorCommon.UpdateConnectorProperties(this, newPoints);
        }

        /// <summary>
        /// 끝점의 연결을 해제한다.
        /// </summary>
        /// <param name="endPointId">연결을 해제할 끝점의 식별자</param>
        public void DisconnectEndPoint(ConnectorEndPointId endPointId)
        {
            // Clears the link by storing Guid.Empty for that end.
            this.SetConnectionPointGuid(endPointId, Guid.Empty);
            // Sets the end's direction to RoutingDirection.All.
            this.SetRoutingDirection(endPointId, RoutingDirection.All);
        }

        /// <summary>
        /// 커넥터 타입
        /// </summary>
        public IConnectorType ConnectorType
        {
            get
            {
                return connectorType;
            }
            set
            {
                // Null is rejected here, so once a type is set, connectorType cannot be reset to
                // null through this property.
                if (value == null)
                {
                    throw new ArgumentException(Properties.Resources.InvalidObjectReferenceFormat("ConnectorType"));
                }

                connectorType = value;
                // Rebuilds the geometry at once. Before the control is initialized this does
                // nothing, and OnInitialized builds it later.
                this.GeneratePathData();
            }
        }

        /// <summary>
        /// 시작점에 연결된 <see cref="IGraphicComponent.Guid"/>
        /// </summary>
        public Guid FirstConnectionPointGuid
        {
            get
            {
                return (Guid)GetValue(Connector.FirstConnectionPointGuidProperty);
            }
            set
            {
                SetValue(Connector.FirstConnectionPointGuidProperty, value);
            }
        }

        /// <summary>
        /// 끝점에 연결된 <see cref="IGraphicComponent.Guid"/>
        /// </summary>
        public Guid SecondConnectionPointGuid
        {
            get
            {
                return (Guid)GetValue(Connector.SecondConnectionPointGuidProperty);
            }
            set
            {
                SetValue(Connector.SecondConnectionPointGuidProperty, value);
            }
        }

        /// <summary>
        /// 연결형상의 모양을 이루는 각 꼭지점 좌표 정보 리스트
        /// </summary>
        public PointCollection Points
        {
            get
            {
                return (PointCollection)GetValue(Connector.PointsProperty);
            }
            set
            {
                this.SetValue(Connector.PointsProperty, value);
            }
        }

        /// <summary>
        /// 라우팅 설정 여부를 반환하거나 설정한다.
        /// </summary>
        public bool IsAutoRoutingEnabled
        {
            get
            {
                return (bool)GetValue(Connector.IsAutoRoutingEnabledProperty);
            }
            set
            {
                this.SetValue(Connector.IsAutoRoutingEnabledProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Shape의 형상을 그리기 위한 Path생성 메소드
        /// </summary>
        /// <returns>그리기 위한 PathGeometry</returns>
        protected override PathGeometry GetDrawingPathData()
        {
            // Without arrow heads, the cached PathData from GeneratePathData is drawn unchanged.
            PathGeometry tmpPathData = this.PathData;

            // 화살표 모양이 존재할 경우 커넥터 끝 점 사이즈와 화살표 길이, 화살표 비율을 계산하여 모양을 만든다
            if (PathData != null && 
                (ArrowStartStyle != ArrowHeadType.None || ArrowEndStyle != ArrowHeadType.None))
            {
                double arrrowRatio;
                // With an arrow at either end, the geometry is rebuilt from Points using
                // DrawingStartPoint and DrawingEndPoint. The arrow ratio returned is not used.
                tmpPathData = this.ConnectorType.CreatePathGeometry(this.Points, this.DrawingStartPoint, this.DrawingEndPoint, out arrrowRatio);
            }

            return tmpPathData;
        }

        /// <summary>
        /// Override 하지 않음으로 Path의 Length가 쓰이지 않는다
        /// </summary>
        protected override void CalculatePathLength() { }

        /// <summary>
        /// Path의 Length
        /// </summary>
        protected override double PathLength
        {
            get { return pathLength; }
        }

        /// <summary>
        /// 컨트롤의 추적 기능 여부
        /// </summary>
        protected override bool RotateTracable
        {
            get { return false; }
        }

        /// <summary>
        /// 컨트롤의 모양성 여부 - 연결선 모양은 Open Path이다
        /// </summary>
        protected override bool IsClosedShape
        {
            get { return false; }
        }

        /// <summary>
        /// On Size Scale Changed Handler
        /// </summary>
        /// <param name="obj">Shape Object</param>
        /// <param name="args">Size Scale</param>
        protected override void SizeScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // args.NewValue is a Size whose Width and Height are used as horizontal and vertical
            // multipliers. The points of obj are scaled, not those of this instance.
            Connector connector = obj as Connector;
            Size size = (Size)args.NewValue;

            if (connector.Points != null)
            {
                PointCollection adjustedPoints = AdjustPoints(connector.Points, size.Width, size.Height);
                // Assigning a new collection fires PointsChangedHandler, which rebuilds the path
                // and the shape size.
                connector.Points = adjustedPoints;
            }
        }

        /// <summary>
        /// On Shape Size Changed Coerce handler
        /// </summary>
        /// <param name="d">Shape</param>
        /// <param name="value">크기 변경 값</param>
        /// <param name="size">Shape의 Points의 가로/세로 크기</param>
        protected override void ShapeSizeChangedCoerce(DependencyObject d, object value, Size size)
        {
        }

        #region private members

        private static void PointsChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Connector connector = d as Connector;

            // Rebuilds PathData first, then updates the size.
            connector.GeneratePathData();

            double width;
            double height;
            // Measures from e.NewValue, the collection just assigned.
            connector.ComputeConnectorRenderSize(e.NewValue as PointCollection, out width, out height);
            // The rectangle starts at the origin and only carries the computed width and height.
            BasicShapeBase.UpdateShapeSize(d, new Rect(new Size(width, height)));
        }

        private static void IsAutoRoutingEnabledChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Connector connector = d as Connector;

            // Reroutes only when the property became true and the connector has enough points and
            // a type. Turning routing off leaves the existing vertices as they are.
            if (connector.Points != null && connector.Points.Count >= ConnectorCommon.MinimumPointsCount
                && connector.ConnectorType != null && connector.IsAutoRoutingEnabled == true)
            {
                Point startPoint;
                Point endPoint;

                // 공유 상수나 전역 변수가 없기 때문에 모든 점 리스트를 복사하여 사용한다.
                PointCollection points = ConnectorCommon.PointsToCanvas(connector, connector.Points);

                // Only the two ends are kept. The intermediate vertices are discarded and
                // regenerated by the router, always in start-to-end order.
                startPoint = points[0];
                endPoint = points[points.Count - 1];

                points.Clear();

                connector.ConnectorType.Router.RoutePoints(startPoint, endPoint, points);

                // The rerouted canvas-space points are passed to
                // ConnectorCommon.UpdateConnectorProperties.
                ConnectorCommon.UpdateConnectorProperties(connector, points);
            }
        }

        /// <summary>
        /// Returning UnsetValue makes WPF reject the assigned Width.
        /// </summary>
        private static object CoerceControlWidth(DependencyObject d, object value)
        {
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Returning UnsetValue makes WPF reject the assigned Height.
        /// </summary>
        private static object CoerceControlHeight(DependencyObject d, object value)
        {
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Ignores the proposed value and always yields Identity.
        /// </summary>
        private static object CoerceRenderTransform(DependencyObject d, object value)
        {
            return Transform.Identity;
        }

        private void GeneratePathData()
        {
            // Skipped until initialization. Calls from the ConnectorType setter or from Points
            // changes made while loading are covered by OnInitialized.
            if (this.IsInitialized)
            {
                PathGeometry pathData;
                PointCollection points = this.Points;

                // With fewer than MinimumPointsCount points or no type, PathData becomes null and
                // the length becomes 0.
                if (this.ConnectorType != null && points != null && points.Count >= ConnectorCommon.MinimumPointsCount)
                {
                    pathData = this.ConnectorType.CreatePathGeometry(points, out this.pathLength);
                }
                else
                {
                    pathData = null;
                    this.pathLength = 0;
                }

                this.PathData = pathData;
            }
        }

        private void SetConnectionPointGuid(ConnectorEndPointId endPointId, Guid guid)
        {
            PropertyDescriptorCollection properties = null;
            // In design mode the value is set through the TypeDescriptor property descriptor
            // instead of the CLR setter, so the change is made through the component model the
            // designer uses.
            bool isInDesignMode = DesignerProperties.GetIsInDesignMode(this);
            if (isInDesignMode)
            {
                properties = TypeDescriptor.GetProperties(this);
            }

            // Every id other than FirstEndPoint is treated as the second end point.
            switch (endPointId)
            {
                case ConnectorEndPointId.FirstEndPoint:
                    if (isInDesignMode)
                    {
                        PropertyDescriptor prop = properties.Find(Connector.FirstConnectionPointGuidProperty.Name, true);
                        prop.SetValue(this, guid);
                    }
                    else
                    {
                        this.FirstConnectionPointGuid = guid;
                    }
                    break;
       
                default:
                    if (isInDesignMode)
                    {
                        PropertyDescriptor prop = properties.Find(Connector.SecondConnectionPointGuidProperty.Name, true);
                        prop.SetValue(this, guid);
                    }
                    else
                    {
                        this.SecondConnectionPointGuid = guid;
                    }
                    break;
            }
        }

        private void SetRoutingDirection(ConnectorEndPointId endPointId, RoutingDirection newDirection)
        {
            switch (endPointId)
            {
                case ConnectorEndPointId.FirstEndPoint:

                    // Undo/Redo가 가능하도록 하기 위하여 디자인 모드에서는 Command객체에 의해 변경된다.
                    if (DesignerProperties.GetIsInDesignMode(this)
                        && DesignerManager.Instance.HasDesigner(this))
                    {
                        IDesignerSurface designerSurface = DesignerManager.Instance.GetDesigner(this);

                        // The command carries the current StartDirection as the previous value and
                        // newDirection as the value to apply.
                        DirectionSettingCommand command = new DirectionSettingCommand(this.connectorType, endPointId,
                                                                                      this.connectorType.StartDirection,
                                                                                      newDirection);

                        designerSurface.CommandInvoker.Invoke(command);
                    }
                    else
                    {
                        // Outside the designer the type's StartDirection is changed directly, with
                        // no undo record.
                        this.connectorType.StartDirection = newDirection;
                    }

                    break;

                // Every id other than FirstEndPoint updates EndDirection.
                default:

                    // Undo/Redo가 가능하도록 하기 위하여 디자인 모드에서는 Command객체에 의해 변경된다.
                    if (DesignerProperties.GetIsInDesignMode(this)
                        && DesignerManager.Instance.HasDesigner(this))
                    {
                        IDesignerSurface designerSurface = DesignerManager.Instance.GetDesigner(this);

                        // The command carries the current EndDirection as the previous value and
                        // newDirection as the value to apply.
                        DirectionSettingCommand command = new DirectionSettingCommand(this.connectorType, endPointId,
                                                                                      this.connectorType.EndDirection,
                                                                                      newDirection);

                        designerSurface.CommandInvoker.Invoke(command);
                    }
                    else
                    {
                        this.connectorType.EndDirection = newDirection;
                    }
                    break;

            }
        }

        private bool IsUpdateNeeded(
            ConnectorEndPointId movedEndPoint,
            Point newPosition, RoutingDirection newDirection, PointCollection currentPoints)
        {
            // Returns false only when both the position and the direction of the moved end are
            // unchanged. For example, re-dropping the first end on points[0] with the same
            // StartDirection returns false, and MoveEndPoint stops.
            switch (movedEndPoint)
            {
                case ConnectorEndPointId.FirstEndPoint:

                    // Points are compared exactly, so any tiny coordinate difference counts as a
                    // change.
                    if (newPosition == currentPoints[0]
                        && newDirection == this.connectorType.StartDirection)
                    {
                        return false;
                    }
                    break;

                default:

                    // For the second end the comparison is against the last point and
                    // EndDirection.
                    if (newPosition == currentPoints[currentPoints.Count - 1]
                        && newDirection == this.connectorType.EndDirection)
                    {
                        return false;
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// 끝점 이동을 반영한 경로점 리스트를 생성한다. 
        /// </summary>
        /// <param name="movedEndPoint">이동할 끝점</param>
        /// <param name="newPosition">이동할 끝점의 위치</param>
        /// <param name="currentPoints">업데이트 전의 경로점 리스트를 입력하고 업데이트 후의 경로점 리스트를 돌려받는다.</param>
        private void GetRoutingPoints(
            ConnectorEndPointId movedEndPoint, Point newPosition, PointCollection currentPoints)
        {
            IConnectorRouter connectorRouter = this.connectorType.Router;
          
            // 타입에 따른 라우팅이 필요할 경우
            if (this.IsAutoRoutingEnabled)
            {
                Point oppositePosition;

                switch (movedEndPoint)
                {
                    case ConnectorEndPointId.FirstEndPoint:
                        // The unmoved end is read before Clear empties the list. RoutePoints then
                        // fills the same list from start to end.
                        oppositePosition = currentPoints[currentPoints.Count - 1];
                        currentPoints.Clear();
                        connectorRouter.RoutePoints(newPosition, oppositePosition, currentPoints);
                        break;

                    default:
                        // For the second end, the first point is kept as the route's start and the
                        // new position becomes its end.
                        oppositePosition = currentPoints[0];
                        currentPoints.Clear();
                        connectorRouter.RoutePoints(oppositePosition, newPosition, currentPoints);
                        break;
                }
            }
            else
            {
                // Without auto routing, the existing vertex list is handed to the router's
                // MoveStartPoint or MoveEndPoint to be adjusted for the new end position.
                switch (movedEndPoint)
                {
                    case ConnectorEndPointId.FirstEndPoint:
                        connectorRouter.MoveStartPoint(newPosition, currentPoints);
                        break;

                    default:
                        connectorRouter.MoveEndPoint(newPosition, currentPoints);
                        break;
                }
            }
        }

        /// <summary>
        /// 점 리스트에 기반한 컨넥터의 렌더링 크기를 계산한다.
        /// </summary>
        /// <remarks>
        /// 컨넥터는 점 리스트로 형상이 정의되기 때문에 사용자 정의 코드 형상 처럼 너비를 0으로 하면 화면에 표시할 수 없다.<br />
        /// 이 메서드는 점 리스트를 이루는 각각의 점 중에서 왼쪽 꼭지점과 오른쪽 꼭지점의 좌표를 계산하여<br />
        /// 컨넥터 형상의 실제 너비를 계산하는 역할을 수행한다.
        /// </remarks>
        /// <param name="points">컨넥터 형상을 이루는 점 리스트</param>
        /// <param name="renderWidth">형상의 렌터링 크기(너비)</param>
        /// <param name="renderHeight">형상의 렌더링 크기(높이)</param>
        private void ComputeConnectorRenderSize(PointCollection points, out double renderWidth, out double renderHeight)
        {
            if (points != null && points.Count >= ConnectorCommon.MinimumPointsCount)
            {
                Point upperLeft;
                Point lowerRight;

                ConnectorCommon.GetCornerPoints(points, out upperLeft, out lowerRight);

                // MinShapeSize is a floor for each axis. For corners (10,5) and (110,5), the width
                // is 100 and the height becomes MinShapeSize instead of 0.
                renderWidth = Math.Max(lowerRight.X - upperLeft.X, this.MinShapeSize);
                renderHeight = Math.Max(lowerRight.Y - upperLeft.Y, this.MinShapeSize);
            }
            else
            {
                // A null or too-short list gets the minimum size in both directions.
                renderWidth = this.MinShapeSize;
                renderHeight = this.MinShapeSize;
            }
        }

        private static PointCollection AdjustPoints(PointCollection points, double horizontalRatio, double verticalRatio)
        {
            // Builds a new collection and leaves the input untouched. For example, (10,20) and
            // (30,40) with ratios 2 and 0.5 become (20,10) and (60,20).
            PointCollection.Enumerator enumPoints = points.GetEnumerator();
            PointCollection tempPoints = new PointCollection();

            while (enumPoints.MoveNext())
            {
                Point point = new Point();
                point.X = horizontalRatio * enumPoints.Current.X;
                point.Y = verticalRatio * enumPoints.Current.Y;
                tempPoints.Add(point);
            }

            return tempPoints;
        }

        protected override void OnInitialized(EventArgs e)
        {
            // The base runs first so that IsInitialized is true when GeneratePathData checks it.
            base.OnInitialized(e);
            // Builds the geometry that earlier calls skipped because the control was not yet
            // initialized.
            GeneratePathData();
        }
        #endregion
    }
}
