namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of the function link.
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Looks up a localized string similar to Function Link.
        /// </summary>
        public static string CentralConfigName
        {
            get { return ResourceManager.GetString("CentralConfigName", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Function Link.
        /// </summary>
        public static string EditorDialogTitle
        {
            get { return ResourceManager.GetString("EditorDialogTitle", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Exit.
        /// </summary>
        public static string ExitString
        {
            get { return ResourceManager.GetString("ExitString", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Function Link.
        /// </summary>
        public static string FunctionLinkControlToString
        {
            get { return ResourceManager.GetString("FunctionLinkControlToString", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Function Link.
        /// </summary>
        public static string FunctionLinkMessageBoxCaption
        {
            get { return ResourceManager.GetString("FunctionLinkMessageBoxCaption", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The function link editor is already open..
        /// </summary>
        public static string FuntionLinkTypeEditor_EditorIsAlreadyOpenMessage
        {
            get { return ResourceManager.GetString("FuntionLinkTypeEditor_EditorIsAlreadyOpenMessage", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Function Link.
        /// </summary>
        public static string FuntionLinkTypeEditor_EditorIsAlreadyOpenMessageBoxCaption
        {
            get { return ResourceManager.GetString("FuntionLinkTypeEditor_EditorIsAlreadyOpenMessageBoxCaption", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Function links cannot be set on a group..
        /// </summary>
        public static string GroupComponentNotSupportedMessage
        {
            get { return ResourceManager.GetString("GroupComponentNotSupportedMessage", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to The operation is not valid for this component..
        /// </summary>
        public static string InvalidOperationException
        {
            get { return ResourceManager.GetString("InvalidOperationException", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Start.
        /// </summary>
        public static string StartString
        {
            get { return ResourceManager.GetString("StartString", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Window Link.
        /// </summary>
        public static string WindowLinkFunctionString
        {
            get { return ResourceManager.GetString("WindowLinkFunctionString", resourceCulture); }
        }
    }
}
