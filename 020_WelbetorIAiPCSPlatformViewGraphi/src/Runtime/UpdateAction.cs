using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    /// <summary>
    /// Update action
    /// </summary>
    public class UpdateAction
    {
        /// <summary>
        /// element field
        /// </summary>
        private FrameworkElement element;

        /// <summary>
        /// property name field
        /// </summary>
        private string propertyName;

        /// <summary>
        /// value field
        /// </summary>
        private object value;

        /// <summary>
        /// Sub element field
        /// </summary>
        private object subElement;

        /// <summary>
        /// is use property path field
        /// </summary>
        private bool isUsePropertyPath;

        /// <summary>
        /// is suppress type converter field
        /// </summary>
        private bool suppressTypeConversion;

        /// <summary>
        /// whole property name field
        /// </summary>
        private string wholePropertyName;

        /// <summary>
        /// Constructor
        /// </summary>
        public UpdateAction()
        {
            // PropertyName starts as an empty string, not null. WholePropertyName is left null
            // until it is set.
            this.element = null;
            this.propertyName = string.Empty;
            this.value = null;
            this.subElement = null;
            this.suppressTypeConversion = false;
        }

        /// <summary>
        /// Gets or sets the SuppressTypeConversion
        /// </summary>
        public bool SuppressTypeConversion
        {
            get
            {
                return this.suppressTypeConversion;
            }

            set
            {
                this.suppressTypeConversion = value;
            }
        }

        /// <summary>
        /// Gets or sets the WholePropertyName
        /// </summary>
        public string WholePropertyName
        {
            get
            {
                return this.wholePropertyName;
            }

            set
            {
                this.wholePropertyName = value;
            }
        }

        /// <summary>
        /// Gets or sets the Element
        /// </summary>
        public FrameworkElement Element
        {
            get
            {
                return this.element;
            }

            set
            {
                this.element = value;
            }
        }

        /// <summary>
        /// Gets or sets the PropertyName
        /// </summary>
        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }

            set
            {
                this.propertyName = value;
            }
        }

        /// <summary>
        /// Gets or sets the Value
        /// </summary>
        public object Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Gets or sets the SubElement
        /// </summary>
        public object SubElement
        {
            get
            {
                return this.subElement;
            }

            set
            {
                this.subElement = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsUsePropertyPath
        /// </summary>
        public bool IsUsePropertyPath
        {
            get
            {
                return this.isUsePropertyPath;
            }

            set
            {
                this.isUsePropertyPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsPropertyForRenderedState
        /// </summary>
        public bool IsPropertyForRenderedState { get; set; }
    }
}
