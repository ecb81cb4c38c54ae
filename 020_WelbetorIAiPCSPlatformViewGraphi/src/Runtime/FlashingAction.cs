namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    #region Namespace Using Directives
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;    
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
    #endregion

    /// <summary>
    /// Holds information about flashing actions for an element's nested control/type.
    /// </summary>
    public class FlashingAction
    {
        #region Class Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FlashingAction"/> class.
        /// </summary>
        public FlashingAction()
        {
            // Element starts null and PropertyName starts empty rather than null, so string checks
            // on a fresh action do not throw.
            this.element = null;
            this.propertyName = string.Empty;
        }
        #endregion

        #region Public Method & Properties
        ///<summary>
        ///Gets or sets the element
        ///</summary>
        ///<value>Value is object Type</value>
        public object Element
        {
            // Stored as object, not DependencyObject, so nothing here checks that it can be used
            // for dispatcher calls.
            get
            {
                return element;
            }
            set
            {
                element = value;
            }
        }
    
        ///<summary>
        ///Gets or sets the property name
        ///</summary>
        ///<value>Value is string Type</value>
        public string PropertyName
        {
            get
            {
                return propertyName;
            }
            // Accepts null even though the constructor sets an empty string.
            set
            {
                propertyName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [stop blinking].
        /// </summary>
        /// <value><c>true</c> if [stop blinking]; otherwise, <c>false</c>.</value>
        public bool StopBlinking
        {
            get
            {
                return this.stopBlinking;
            }
            // A plain flag; nothing in this class acts on it, so stopping depends on code that
            // reads it.
            set
            {
                this.stopBlinking = value;
            }
        }

        /// <summary>
        /// Gets or sets the sub element.
        /// </summary>
        /// <value>The sub element.</value>
        public Object SubElement
        {
            get
            {
                return this.subElement;
            }
            set
            {
                // The object whose property is flashed when it differs from Element; may stay
                // null.
                this.subElement = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the blinking.
        /// </summary>
        /// <value>The type of the blinking.</value>
        public TYPE_BLINKING BlinkingType 
        { 
            get
            {
                return this.blinkingType;
            }
            // Defaults to the enum member with value zero until it is set.
            set 
            {
                this.blinkingType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is blinking allowed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is blinking allowed; otherwise, <c>false</c>.
        /// </value>
        public bool IsBlinkingAllowed 
        {
            get
            {
                return this.isBlinkingAllowed;
            }
            // Defaults to false, so a newly built action does not allow blinking until this is
            // set.
            set
            {
                this.isBlinkingAllowed = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is use property path.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is use property path; otherwise, <c>false</c>.
        /// </value>
        public bool IsUsePropertyPath 
        {
            get
            {
                return this.isUsePropertyPath;
            }
            // Defaults to false, so the source is read as a hardcoded value unless this is set.
            set
            {
                this.isUsePropertyPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the flash off brush.
        /// </summary>
        /// <value>The flash off brush.</value>
        public Brush FlashOffBrush 
        {
            get
            {
                return this.flashOffBrush;
            }
            // Stored by reference; an unfrozen brush shared with other elements can be changed
            // through it.
            set
            {
                this.flashOffBrush = value;
            }
        }
        #endregion
        #region Class Attributes

        /// <summary>
        /// This holds the specific element.
        /// </summary>
        object element;
    
        /// <summary>
        /// This holds the specific property name.
        /// </summary>
        string propertyName;

        /// <summary>
        /// Indicates that whether flashing or blinking should be stopped
        /// </summary>
        private bool stopBlinking;

        /// <summary>
        /// Holds graphic object's symbol reference.
        /// </summary>
        private object subElement;

        /// <summary>
        /// Specifies the type of blinking to be done
        /// </summary>
        private TYPE_BLINKING blinkingType;

        /// <summary>
        /// Specifies whether the blinking is allowed
        /// </summary>
        private bool isBlinkingAllowed;

        /// <summary>
        /// Specifies whether the source is an hardcoded or a property path value.
        /// </summary>
        private bool isUsePropertyPath;

        /// <summary>
        /// The brush to used for the flash off action.
        /// </summary>
        private Brush flashOffBrush;

        #endregion
    }
}
