/*
 * Declares attached properties that give any element connector data: a connection point
 * collection, a connection count and a fresh-instance flag, each with static get and set
 * accessors. For elements hosted by a designer, the ShouldSerialize methods decide whether
 * ConnectionPoints and IsFreshInstance are written out. Elements without a designer always
 * serialize both.
 */
using System.ComponentModel;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public class ConnectorProperties : DependencyObject
    {
        #region Static Fields
        public static readonly DependencyProperty ConnectionPointsProperty;
        public static readonly DependencyProperty ConnectionCountProperty;
        public static readonly DependencyProperty IsFreshInstanceProperty;
        #endregion

        #region Constructor
        static ConnectorProperties()
        {
            //apply nothing, the subclasses are responsible revalidating
            //the shape after a change in this dependency property
            FrameworkPropertyMetadata connPointsPropMetadata = new FrameworkPropertyMetadata(null,
                                                                FrameworkPropertyMetadataOptions.AffectsRender);

            ConnectionPointsProperty = DependencyProperty.RegisterAttached("ConnectionPoints",
                                                typeof(ConnectionPointCollection), typeof(ConnectorProperties),
                                                connPointsPropMetadata);

            // ConnectionCount defaults to 0 and IsFreshInstance to true; neither has metadata
            // options that affect layout or rendering.
            ConnectionCountProperty = DependencyProperty.RegisterAttached("ConnectionCount",
                                                typeof(int), typeof(ConnectorProperties),
                                                new PropertyMetadata(0));

            IsFreshInstanceProperty = DependencyProperty.RegisterAttached("IsFreshInstance",
                                                typeof(bool), typeof(ConnectorProperties),
                                                new PropertyMetadata(true));
        }
        #endregion

        #region Public Methods
        #region connection points editor
        /// <summary>
        /// Browsable false keeps the collection out of the property grid.
        /// </summary>
        [Browsable(false)]
        public static ConnectionPointCollection GetConnectionPoints(DependencyObject obj)
        {
            return (ConnectionPointCollection)obj.GetValue(ConnectionPointsProperty);
        }

        public static void SetConnectionPoints(DependencyObject obj, ConnectionPointCollection value)
        {
            obj.SetValue(ConnectionPointsProperty, value);
        }

        /// <summary>
        /// Uses the ShouldSerialize naming pattern that serializers look up. For a designer-hosted
        /// element, a null or default collection is skipped unless ConnectionCount is above zero;
        /// every other case serializes. For example, default points with a count of 0 return false,
        /// and with a count of 2 return true.
        /// </summary>
        public static bool ShouldSerializeConnectionPoints(DependencyObject obj)
        {
            if (DesignerManager.Instance.HasDesigner(obj) == true)
            {
                ConnectionPointCollection points = GetConnectionPoints(obj);
                if (points == null || points.IsDefault == true)
                {
                    int count = GetConnectionCount(obj);
                    return (count > 0);
                }
            }
            return true;
        }
        #endregion

        #region connection count
        /// <summary>
        /// Browsable false and Hidden keep the count out of the property grid and out of designer
        /// serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static int GetConnectionCount(DependencyObject obj)
        {
            return (int)obj.GetValue(ConnectionCountProperty);
        }

        public static void SetConnectionCount(DependencyObject obj, int value)
        {
            obj.SetValue(ConnectionCountProperty, value);
        }
        #endregion

        #region IsFreshInstance
        [Browsable(false)]
        public static bool GetIsFreshInstance(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFreshInstanceProperty);
        }

        public static void SetIsFreshInstance(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFreshInstanceProperty, value);
        }

        /// <summary>
        /// For designer-hosted elements, the flag is not written while the connecting service
        /// reports that a page serialization is in progress; otherwise it is written.
        /// </summary>
        public static bool ShouldSerializeIsFreshInstance(DependencyObject obj)
        {
            if (DesignerManager.Instance.HasDesigner(obj) == true)
            {
                IDesignerSurface designer = DesignerManager.Instance.GetDesigner(obj);
                IConnectingService connService = designer.ServiceManager.LookUpService<IConnectingService>();
                return (connService.IsPageSerializationOngoing == false);
            }
            return true;
        }
        #endregion
        #endregion
    }
}
