namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Properties
{
    #region Namespace Using Directives

    using System.Reflection;
    using System.Resources;

    #endregion Namespace Using Directives

    /// <summary>
    /// Provides a strongly typed resource for diferent needs.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.0.0.0")]
    public sealed class Resources
    {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static global::System.Globalization.CultureInfo _resourceCulture;

        private Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance for this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    var temp = new global::System.Resources.ResourceManager("Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Properties.Resources", typeof(Resources).Assembly);
                    _resourceManager = temp;
                }

                return _resourceManager;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }

            set
            {
                _resourceCulture = value;
            }
        }

        /// <summary>
        /// This data link name prefix will be used when data link will be created by XAML builder designer
        /// </summary>
        public static string DATA_LINK_NAME_PREFIX
        {
            get
            {
                return ResourceManager.GetString("DATA_LINK_NAME_PREFIX", _resourceCulture);
            }
        }

        /// <summary>
        /// This data link description will be used when data link will be created by XAML builder designer
        /// </summary>
        public static string DATALINK_DESC
        {
            get
            {
                return ResourceManager.GetString("DATALINK_DESC", _resourceCulture);
            }
        }
    }
}
