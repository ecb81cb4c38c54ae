/*
 * Wraps one ColorChange or Set action so that a property grid can read and edit it through one
 * common set of properties. Each accessor checks the exact runtime type of the wrapped action. It
 * then forwards to PropertyName, ColorChangeType and the colour fields of a ColorChange, or to
 * AttributeName, To and AttributeType of a Set. PropertyDisplay turns the action into a value to
 * show: it uses one static ColorPicker shared by all instances for colour names, and uses
 * PropertyType to send Image values through GetImageURISource. Setting PropertyValue or
 * PropertyDisplay writes to the action and raises PropertyChanged.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

    //プロパティ名と色違い・属性変更との変換を受け持つクラス
    public class ActionTypeContainer : UIElement, INotifyPropertyChanged
    {
        /// <summary>
        /// The wrapped action. Each test below uses exact type equality, so a subclass of
        /// ColorChange or Set does not take those branches.
        /// </summary>
        private ActionType action;
        /// <summary>
        /// One picker is shared by every instance. Each SET_COLOR_CHANGE read of PropertyDisplay
        /// sets its fill style, both colours and its brush before reading the name, so no value set
        /// here carries over from an earlier read.
        /// </summary>
        private static ColorPicker colorPicker = new ColorPicker();

        public ActionTypeContainer(ActionType actionType)
        {
            // The action must not be null, because every accessor calls GetType on it.
            this.Action = actionType;
        }

        //アクション情報
        public ActionType Action
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
            }
        }

        //プロパティ名
        public string PropertyName
        {
            get
            {
                // Stays empty when the action is neither a ColorChange nor a Set.
                string propName = "";
                Type actionType = this.action.GetType();

                if (actionType == typeof(ColorChange))
                    propName = (this.Action as ColorChange).PropertyName;
                else if (actionType == typeof(Set))
                    propName = (this.Action as Set).AttributeName;

                return propName;
            }
            set
            {
                // Any other action type is left unchanged, and this setter raises no change
                // notification.
                Type actionType = this.action.GetType();
                if (actionType == typeof(ColorChange))
                {
                    (this.Action as ColorChange).PropertyName = value;
                }
                else if (actionType == typeof(Set))
                {
                    (this.Action as Set).AttributeName = value;
                }
            }
        }

        //色違い変更タイプ
        public object PropertyValue
        {
            get
            {
                object propValue = null;
                Type actionType = this.action.GetType();

                // A ColorChange yields its TYPE_COLORCHANGE value, and every other type is treated
                // as a Set and yields its To value.
                if (actionType == typeof(ColorChange))
                {
                    propValue = (this.Action as ColorChange).ColorChangeType;
                }
                else
                {
                    propValue = (this.Action as Set).To;
                }
                return propValue;
            }
            set
            {
                Type actionType = this.action.GetType();
                
                // A ColorChange accepts only a TYPE_COLORCHANGE value and ignores anything else,
                // but the notification below is still raised.
                if (
                    actionType == typeof(ColorChange)
                    && value is TYPE_COLORCHANGE
                    )
                {
                    (this.Action as ColorChange).ColorChangeType = (TYPE_COLORCHANGE)value;
                }
                else if (actionType == typeof(Set))
                {
                    (this.Action as Set).To = value;
                }

                this.NotifyPropertyChanged("PropertyValue");
            }
        }

        //表示色名
        public object PropertyDisplay
        {
            get
            {
                object propDisplay = null;
                Type actionType = this.action.GetType();

                if (actionType == typeof(ColorChange))
                {
                    ColorChange colorChange = this.Action as ColorChange;

                    // Maps the colour-change type to a display string. A type not listed here
                    // leaves the result null.
                    switch (colorChange.ColorChangeType)
                    {
                        case TYPE_COLORCHANGE.ALARM_SPECIFIC_COLOR_CHANGE:
                            propDisplay = Common.Properties.DataLink.ALARM_SPECIFIC_COLOR_CHANGE;
                            break;
                        case TYPE_COLORCHANGE.NO_COLOR_CHANGE:
                            // Only NO_COLOR_CHANGE and SET_COLOR_CHANGE check for transparency.
                            // The comparison is against the shared Brushes.Transparent instance,
                            // so a different transparent brush object does not match.
                            if (colorChange.Color == Brushes.Transparent)
                            {
                                propDisplay = Common.Properties.DataLink.TRANSPARENT_TEXT;
                    
                            }
                            else
                            {
                                propDisplay = Common.Properties.DataLink.NO_COLOR_CHANGE;
                            }
                            break;
                        case TYPE_COLORCHANGE.OVERVIEW_COLOR_CHANGE:
                            propDisplay = Common.Properties.DataLink.OVERVIEW_COLOR_CHANGE;
                            break;
                        case TYPE_COLORCHANGE.SET_COLOR_CHANGE:
                            if (colorChange.Color == Brushes.Transparent)
                            {
                                propDisplay = Common.Properties.DataLink.TRANSPARENT_TEXT;
                            }
                            else
                            {
                                // Without a brush style, the picker is reset to an empty style and
                                // two colours with alpha 0. This keeps the raw colours of an
                                // earlier action out of this name.
                                if (colorChange.BrushStyle == null)
                                {
                                    colorPicker.FillStyle = string.Empty;
                                    colorPicker.Color1 = Color.FromArgb(0, 0, 0, 0);
                                    colorPicker.Color2 = Color.FromArgb(0, 0, 0, 0);
                                }
                                else
                                {
                                    colorPicker.Color1 = colorChange.RawColor1;
                                    colorPicker.Color2 = colorChange.RawColor2;
                                    colorPicker.FillStyle = colorChange.BrushStyle;
                                }
                                colorPicker.ColorBrush = colorChange.Color;
                                propDisplay = colorPicker.DisplayColorName;
                            }
                            break;
                    }
                }
                else if (actionType == typeof(Set))
                {
                    Set set = this.Action as Set;

                    // For Image attributes the display shows the image's URI instead of the Image
                    // control, and other types show To unchanged. If PropertyType resolves to
                    // null, this test fails and To is shown as is.
                    if (this.PropertyType == typeof(Image))
                    {
                        propDisplay = this.GetImageURISource(set.To as Image);
                    }
                    else
                    {
                        propDisplay = set.To;
                    }
                }
                return propDisplay;
            }

            set
            {
                Type actionType = this.action.GetType();

                // Routes the value the same way as the PropertyValue setter, but raises the
                // notification for PropertyDisplay only.
                if (
                    actionType == typeof(ColorChange)
                    && value is TYPE_COLORCHANGE
                    )
                {
                    (this.Action as ColorChange).ColorChangeType = (TYPE_COLORCHANGE)value;
                }
                else if (actionType == typeof(Set))
                {
                    (this.Action as Set).To = value;
                }

                this.NotifyPropertyChanged("PropertyDisplay");
            }
        }

        //プロパティの型
        public Type PropertyType
        {
            get
            {
                Type propType;
                Type actionType = this.action.GetType();

                if (actionType == typeof(ColorChange))
                {
                    // A ColorChange always edits a brush-valued property.
                    propType = typeof(Brush);
                }
                else
                {
                    // Resolves AttributeType by name. This overload of Type.GetType returns null
                    // when it cannot resolve the name.
                    propType = System.Type.GetType((this.Action as Set).AttributeType);
                }
                return propType;
            }
        }

        #region イメージファイルURI取得

        /// <summary>
        /// Returns null for a null image, the UriSource when the source is a BitmapImage, and
        /// otherwise the Source object itself, which may be any ImageSource or null.
        /// </summary>
        private object GetImageURISource(Image image)
        {
            object uriSouce = null;
            if (image != null)
            {
                BitmapImage bmp = image.Source as BitmapImage;
                if (bmp != null)
                {
                    uriSouce = bmp.UriSource;
                }
                else
                {
                    uriSouce = image.Source;
                }
            }

            return uriSouce;
        }

        #endregion

        #region property change event

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティの値が変更されたことを通知する
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // Skips raising the event when nothing has subscribed.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
