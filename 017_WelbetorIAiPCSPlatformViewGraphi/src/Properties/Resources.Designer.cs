namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.0.0.0")]
    public sealed class Resources {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        private Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Properti" +
                            "es.Resources", typeof(Resources).Assembly);
                    _resourceManager = temp;
                }
                return _resourceManager;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        public static string ConnectorControlDesc {
            get {
                return ResourceManager.GetString("ConnectorControlDesc", _resourceCulture);
            }
        }

        public static string ConnectorControlName {
            get {
                return ResourceManager.GetString("ConnectorControlName", _resourceCulture);
            }
        }

        public static string ConnectorMustBeCanvasChild {
            get {
                return ResourceManager.GetString("ConnectorMustBeCanvasChild", _resourceCulture);
            }
        }

        public static string InvalidConnectorPoints {
            get {
                return ResourceManager.GetString("InvalidConnectorPoints", _resourceCulture);
            }
        }

        public static string InvalidEdgeParameter {
            get {
                return ResourceManager.GetString("InvalidEdgeParameter", _resourceCulture);
            }
        }
        
        public static string InvalidEdgeParameterFormat(object arg0) {
                return string.Format(_resourceCulture, InvalidEdgeParameter, arg0);
        }

        public static string InvalidIndex {
            get {
                return ResourceManager.GetString("InvalidIndex", _resourceCulture);
            }
        }
        
        public static string InvalidIndexFormat(object arg0) {
                return string.Format(_resourceCulture, InvalidIndex, arg0);
        }

        public static string InvalidObjectReference {
            get {
                return ResourceManager.GetString("InvalidObjectReference", _resourceCulture);
            }
        }
        
        public static string InvalidObjectReferenceFormat(object arg0) {
                return string.Format(_resourceCulture, InvalidObjectReference, arg0);
        }

        public static string InvalidOperation {
            get {
                return ResourceManager.GetString("InvalidOperation", _resourceCulture);
            }
        }

        public static string NotSupported {
            get {
                return ResourceManager.GetString("NotSupported", _resourceCulture);
            }
        }
        
        public static string NotSupportedFormat(object arg0) {
                return string.Format(_resourceCulture, NotSupported, arg0);
        }

        public static string Resources_ja {
            get {
                return ResourceManager.GetString("Resources_ja", _resourceCulture);
            }
        }
    }
}
