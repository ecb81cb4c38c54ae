/*
 * Holds what a data-link property page shows and edits for one property: its name and descriptor,
 * the binding, converter and collection attributes attached to it, and an editable value with
 * limits, offset and a transform range. Only Value, HighLimit, LowLimit, OffSet, TransformFrom and
 * TransformTo raise PropertyChanged when set. The other members are plain storage, so a bound view
 * sees changes to them only if it reads them again. An instance can hold two more instances of the
 * same type for X and Y axis data, which forms a tree.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using System.ComponentModel;
using System.Collections.ObjectModel;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    public class DataLinkDisplayData : INotifyPropertyChanged
    {
        DefaultAdvanceDataLinkAttribute defaultADLAttrib;

        public DefaultAdvanceDataLinkAttribute DefaultADLAttrib
        {
            get { return defaultADLAttrib; }
            set { defaultADLAttrib = value; }
        }


        /// <summary>
        /// The nested X and Y entries raise their own PropertyChanged events, and this instance
        /// does not forward them, so a listener must subscribe to each nested instance separately.
        /// </summary>
        DataLinkDisplayData xAxisData;
        public DataLinkDisplayData XAxisData
        {
            get { return xAxisData; }
            set { xAxisData = value; }
        }
        DataLinkDisplayData yAxisData;
        public DataLinkDisplayData YAxisData
        {
            get { return yAxisData; }
            set { yAxisData = value; }
        }
        string propertyName;
        public string PropertyName
        {
            get
            {
                return propertyName;
            }
            set
            {
                propertyName = value;
            }
        }
        BindingTargetAttribute bindingTargetAttrib;
        public BindingTargetAttribute BindingTargetAttrib
        {
            get { return bindingTargetAttrib; }
            set { bindingTargetAttrib = value; }
        }
        BindingValueConverterAttribute converterAttrib;
        public BindingValueConverterAttribute ConverterAttrib
        {
            get { return converterAttrib; }
            set { converterAttrib = value; }
        }
        BindingCollectionTargetAttribute bindingCollectionTargetAttrib;
        public BindingCollectionTargetAttribute BindingCollectionTargetAttrib
        {
            get
            {
                return bindingCollectionTargetAttrib;
            }
            set
            {
                bindingCollectionTargetAttrib = value;
            }
        }
        /// <summary>
        /// The public name PropDesc differs from the field name, so code that looks the member up
        /// by name, such as binding paths, must use PropDesc.
        /// </summary>
        PropertyDescriptor propertyDescriptor;
        public PropertyDescriptor PropDesc
        {
            get
            {
                return propertyDescriptor;
            }
            set
            {
                propertyDescriptor = value;
            }

        }

        object value;
        public object Value
        {
            get
            {
                return value;
            }
            set
            {
                // The field has the same name as the setter's implicit value parameter, so this.
                // is needed; without it the parameter would be assigned to itself and the field
                // would stay unchanged.
                this.value = value;
                // The string must match the property name exactly, or views bound to Value will
                // not refresh.
                NotifyPropertyChanged("Value");
            }
        }
        object highLimit;
        public object HighLimit
        {
            get
            {
                return highLimit;
            }
            set
            {
                highLimit = value;
                NotifyPropertyChanged("HighLimit");
            }
        }
        object lowLimit;
        public object LowLimit
        {
            get
            {
                return lowLimit;
            }
            set
            {
                lowLimit = value;
                NotifyPropertyChanged("LowLimit");
            }
        }
        object offSet;
        public object OffSet
        {
            get
            {
                return offSet;
            }
            set
            {
                offSet = value;
                NotifyPropertyChanged("OffSet");
            }
        }

        object tranformFrom;
        public object TransformFrom
        {
            get { return tranformFrom; }
            set
            {
                tranformFrom = value;
                NotifyPropertyChanged("TransformFrom");
            }
        }
        object transformTo;
        public object TransformTo
        {
            get { return transformTo; }
            set
            {
                transformTo = value;
                NotifyPropertyChanged("TransformTo");
            }
        }
        /// <summary>
        /// Setting this flag neither creates CollectionDisplayData nor raises a notification, and
        /// nothing here keeps the two members in step.
        /// </summary>
        bool isCollection;
        public bool IsCollection
        {
            get { return isCollection; }
            set { isCollection = value; }
        }
        /// <summary>
        /// Items added to or removed from the collection are reported by ObservableCollection
        /// itself, but replacing the whole collection through the setter raises no PropertyChanged.
        /// </summary>
        ObservableCollection<CollectionItemDisplayData> collectionDisplayData;
        public ObservableCollection<CollectionItemDisplayData> CollectionDisplayData
        {
            get { return collectionDisplayData; }
            set { collectionDisplayData = value; }
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When nobody has subscribed, PropertyChanged is null and the call does nothing.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// Setting Value never updates OldValue, and OldValue raises no notification, so a caller
        /// that needs the previous value has to copy it here before changing Value.
        /// </summary>
        private object oldValue;

        public object OldValue
        {
            get { return oldValue; }
            set { oldValue = value; }
        }


    }
}
