namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource {
    using System;
    
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.7.0.0")]
    [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    public class Stencil {
        private static System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static System.Globalization.CultureInfo _resourceCulture;

        public class ResourceNames
        {
#region ResourceNamesArea
            public const string Stencil_BasicShapes = "Stencil_BasicShapes";
            public const string Stencil_ButtonRename = "Stencil_ButtonRename";
            public const string Stencil_ComponentContextMenu_Copy = "Stencil_ComponentContextMenu_Copy";
            public const string Stencil_ComponentContextMenu_CopyToAnother = "Stencil_ComponentContextMenu_CopyToAnother";
            public const string Stencil_ComponentContextMenu_Cut = "Stencil_ComponentContextMenu_Cut";
            public const string Stencil_ComponentContextMenu_Edit = "Stencil_ComponentContextMenu_Edit";
            public const string Stencil_ComponentContextMenu_NoWritebleStencils = "Stencil_ComponentContextMenu_NoWritebleStencils";
            public const string Stencil_ComponentContextMenu_Properties = "Stencil_ComponentContextMenu_Properties";
            public const string Stencil_ComponentContextMenu_Remove = "Stencil_ComponentContextMenu_Remove";
            public const string Stencil_ComponentProperty_BlankNameError = "Stencil_ComponentProperty_BlankNameError";
            public const string Stencil_ComponentProperty_InvalidInput = "Stencil_ComponentProperty_InvalidInput";
            public const string Stencil_CreateStencil = "Stencil_CreateStencil";
            public const string Stencil_DefaultDescription_ActiveX = "Stencil_DefaultDescription_ActiveX";
            public const string Stencil_DefaultDescription_Winform = "Stencil_DefaultDescription_Winform";
            public const string Stencil_DefaultDescription_Wpf = "Stencil_DefaultDescription_Wpf";
            public const string Stencil_DialogAddComponent_FailedToAdd = "Stencil_DialogAddComponent_FailedToAdd";
            public const string Stencil_DialogAddComponent_HeaderComponent = "Stencil_DialogAddComponent_HeaderComponent";
            public const string Stencil_DialogAddComponent_HeaderPath = "Stencil_DialogAddComponent_HeaderPath";
            public const string Stencil_DialogAddComponent_HeaderVersion = "Stencil_DialogAddComponent_HeaderVersion";
            public const string Stencil_DialogAddComponent_RestartBuilder = "Stencil_DialogAddComponent_RestartBuilder";
            public const string Stencil_DialogAddComponent_SelectAssembly = "Stencil_DialogAddComponent_SelectAssembly";
            public const string Stencil_DialogAddComponent_SelectComponent = "Stencil_DialogAddComponent_SelectComponent";
            public const string Stencil_DialogAddComponent_TabBar = "Stencil_DialogAddComponent_TabBar";
            public const string Stencil_DialogAddComponent_TitleBar = "Stencil_DialogAddComponent_TitleBar";
            public const string Stencil_DialogComponentProperty_LabelDescription = "Stencil_DialogComponentProperty_LabelDescription";
            public const string Stencil_DialogComponentProperty_LabelFilePath = "Stencil_DialogComponentProperty_LabelFilePath";
            public const string Stencil_DialogComponentProperty_LabelName = "Stencil_DialogComponentProperty_LabelName";
            public const string Stencil_DialogComponentProperty_LabelType = "Stencil_DialogComponentProperty_LabelType";
            public const string Stencil_DialogComponentProperty_TitleBar = "Stencil_DialogComponentProperty_TitleBar";
            public const string Stencil_DialogRemoveComponent_CheckBoxDelete = "Stencil_DialogRemoveComponent_CheckBoxDelete";
            public const string Stencil_DialogRemoveComponent_Confirmation = "Stencil_DialogRemoveComponent_Confirmation";
            public const string Stencil_DialogRemoveComponent_TitleBar = "Stencil_DialogRemoveComponent_TitleBar";
            public const string Stencil_DialogRenameComponent_TextBlockFilePath = "Stencil_DialogRenameComponent_TextBlockFilePath";
            public const string Stencil_DialogRenameComponent_TitleBar = "Stencil_DialogRenameComponent_TitleBar";
            public const string Stencil_DialogStencilProperty_LabelDescription = "Stencil_DialogStencilProperty_LabelDescription";
            public const string Stencil_DialogStencilProperty_LabelDisplayName = "Stencil_DialogStencilProperty_LabelDisplayName";
            public const string Stencil_DialogStencilProperty_LabelFilePath = "Stencil_DialogStencilProperty_LabelFilePath";
            public const string Stencil_DialogStencilProperty_TitleBar = "Stencil_DialogStencilProperty_TitleBar";
            public const string Stencil_DomainControls = "Stencil_DomainControls";
            public const string Stencil_EmptyFileNameChar_Message = "Stencil_EmptyFileNameChar_Message";
            public const string Stencil_Error_FailedToCreateLinkedPart = "Stencil_Error_FailedToCreateLinkedPart";
            public const string Stencil_Error_FailedToCreateStencil = "Stencil_Error_FailedToCreateStencil";
            public const string Stencil_Error_FailedToRenameLinkedPartFile = "Stencil_Error_FailedToRenameLinkedPartFile";
            public const string Stencil_Error_FailedToSaveStencil = "Stencil_Error_FailedToSaveStencil";
            public const string Stencil_Error_InvalidStencilFile = "Stencil_Error_InvalidStencilFile";
            public const string Stencil_Error_LinkedPartDuplication = "Stencil_Error_LinkedPartDuplication";
            public const string Stencil_Exception_AnItemWithTheSameKeyHasAlreadyBeenAdded = "Stencil_Exception_AnItemWithTheSameKeyHasAlreadyBeenAdded";
            public const string Stencil_Exception_AStencilContainingThisComponentIsReadOnly = "Stencil_Exception_AStencilContainingThisComponentIsReadOnly";
            public const string Stencil_Exception_CopiedComponentDoesNotExist = "Stencil_Exception_CopiedComponentDoesNotExist";
            public const string Stencil_Exception_FailedCreateAFilePath = "Stencil_Exception_FailedCreateAFilePath";
            public const string Stencil_Exception_FailedToAddAnActiveXComponent = "Stencil_Exception_FailedToAddAnActiveXComponent";
            public const string Stencil_Exception_FailedToConvertTheIconFile = "Stencil_Exception_FailedToConvertTheIconFile";
            public const string Stencil_Exception_FailedToDeleteGraphicFile = "Stencil_Exception_FailedToDeleteGraphicFile";
            public const string Stencil_Exception_FailedToDeleteTheIconFile = "Stencil_Exception_FailedToDeleteTheIconFile";
            public const string Stencil_Exception_FailedToGetTheFileName = "Stencil_Exception_FailedToGetTheFileName";
            public const string Stencil_Exception_FailedToIntantiateComponent = "Stencil_Exception_FailedToIntantiateComponent";
            public const string Stencil_Exception_FailedToLoadStencil = "Stencil_Exception_FailedToLoadStencil";
            public const string Stencil_Exception_FailedToRenameAGraphicFile = "Stencil_Exception_FailedToRenameAGraphicFile";
            public const string Stencil_Exception_FailedToRenameTheIconFile = "Stencil_Exception_FailedToRenameTheIconFile";
            public const string Stencil_Exception_FailedToUpdateTheIconFileTheFileIsCurrentlyBeingUsed = "Stencil_Exception_FailedToUpdateTheIconFileTheFileIsCurrentlyBeingUsed";
            public const string Stencil_Exception_LinkedPartsCannotContainSingleton = "Stencil_Exception_LinkedPartsCannotContainSingleton";
            public const string Stencil_Exception_NoAssembliesGeneratedForTheControl = "Stencil_Exception_NoAssembliesGeneratedForTheControl";
            public const string Stencil_Exception_PartFileIsIllegalFormat = "Stencil_Exception_PartFileIsIllegalFormat";
            public const string Stencil_Exception_PartFileIsNotFound = "Stencil_Exception_PartFileIsNotFound";
            public const string Stencil_Exception_PartIsBlank = "Stencil_Exception_PartIsBlank";
            public const string Stencil_Exception_RecursiveLinkedParts = "Stencil_Exception_RecursiveLinkedParts";
            public const string Stencil_Exception_StencilAlreadyOpened = "Stencil_Exception_StencilAlreadyOpened";
            public const string Stencil_Exception_TheTypeAttributeOfTheComponentIsInvalid = "Stencil_Exception_TheTypeAttributeOfTheComponentIsInvalid";
            public const string Stencil_Exception_ThisStencilIsReadOnly = "Stencil_Exception_ThisStencilIsReadOnly";
            public const string Stencil_Exception_ThisStencilIsReadOnlyComponentCanNotBeRemoved = "Stencil_Exception_ThisStencilIsReadOnlyComponentCanNotBeRemoved";
            public const string Stencil_Exception_ThisStencilIsReadOnlyItCanNotBeClosed = "Stencil_Exception_ThisStencilIsReadOnlyItCanNotBeClosed";
            public const string Stencil_Exception_ThisStencilIsReadOnlyNewComponentCanNotBeAddedToThis = "Stencil_Exception_ThisStencilIsReadOnlyNewComponentCanNotBeAddedToThis";
            public const string Stencil_Exception_WrongStencilFileExtension = "Stencil_Exception_WrongStencilFileExtension";
            public const string Stencil_FailedToAddComponent_Message1 = "Stencil_FailedToAddComponent_Message1";
            public const string Stencil_FailedToAddComponent_Message2 = "Stencil_FailedToAddComponent_Message2";
            public const string Stencil_FailedToCreateComponent = "Stencil_FailedToCreateComponent";
            public const string Stencil_FileAccessDenied = "Stencil_FileAccessDenied";
            public const string Stencil_GacUtility_Assembly = "Stencil_GacUtility_Assembly";
            public const string Stencil_IconFileNotUpdated = "Stencil_IconFileNotUpdated";
            public const string Stencil_IllegalFileExtension = "Stencil_IllegalFileExtension";
            public const string Stencil_InvalidFileNameChar_Message = "Stencil_InvalidFileNameChar_Message";
            public const string Stencil_MainMenu_NewStencil = "Stencil_MainMenu_NewStencil";
            public const string Stencil_MainMenu_OpenStencil = "Stencil_MainMenu_OpenStencil";
            public const string Stencil_MainMenu_Stencil = "Stencil_MainMenu_Stencil";
            public const string Stencil_OpenStencil = "Stencil_OpenStencil";
            public const string Stencil_OverwriteLpt_Confirmation = "Stencil_OverwriteLpt_Confirmation";
            public const string Stencil_OverwriteLpt_Message = "Stencil_OverwriteLpt_Message";
            public const string Stencil_RenameLinkedPartFile = "Stencil_RenameLinkedPartFile";
            public const string Stencil_RenameLinkedPartFile_Confirmation = "Stencil_RenameLinkedPartFile_Confirmation";
            public const string Stencil_SaveSentil_Message = "Stencil_SaveSentil_Message";
            public const string Stencil_SaveStencil = "Stencil_SaveStencil";
            public const string Stencil_SaveStencilOnExit_Message1 = "Stencil_SaveStencilOnExit_Message1";
            public const string Stencil_SaveStencilOnExit_Message2 = "Stencil_SaveStencilOnExit_Message2";
            public const string Stencil_StencilContainer_Modified = "Stencil_StencilContainer_Modified";
            public const string Stencil_StencilContextMenu_AddActiveX = "Stencil_StencilContextMenu_AddActiveX";
            public const string Stencil_StencilContextMenu_AddComponent = "Stencil_StencilContextMenu_AddComponent";
            public const string Stencil_StencilContextMenu_AddDotNet = "Stencil_StencilContextMenu_AddDotNet";
            public const string Stencil_StencilContextMenu_AddLinkedParts = "Stencil_StencilContextMenu_AddLinkedParts";
            public const string Stencil_StencilContextMenu_Close = "Stencil_StencilContextMenu_Close";
            public const string Stencil_StencilContextMenu_NewLinkedParts = "Stencil_StencilContextMenu_NewLinkedParts";
            public const string Stencil_StencilContextMenu_Paste = "Stencil_StencilContextMenu_Paste";
            public const string Stencil_StencilContextMenu_Properties = "Stencil_StencilContextMenu_Properties";
            public const string Stencil_StencilContextMenu_Save = "Stencil_StencilContextMenu_Save";
            public const string Stencil_StencilContextMenu_SaveAs = "Stencil_StencilContextMenu_SaveAs";
            public const string Stencil_StencilManager_NewStencil = "Stencil_StencilManager_NewStencil";
            public const string Stencil_StencilManager_Stencil = "Stencil_StencilManager_Stencil";
            public const string Stencil_StencilService_ActiveXFileFilter = "Stencil_StencilService_ActiveXFileFilter";
            public const string Stencil_StencilService_DescriptionOfNewParts = "Stencil_StencilService_DescriptionOfNewParts";
            public const string Stencil_StencilService_LinkedPartFileFilter = "Stencil_StencilService_LinkedPartFileFilter";
            public const string Stencil_StencilService_NewLinkedParts = "Stencil_StencilService_NewLinkedParts";
            public const string Stencil_StencilService_StencilFileFilter = "Stencil_StencilService_StencilFileFilter";
            public const string Stencil_WindowsControls = "Stencil_WindowsControls";
#endregion
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    System.Threading.Monitor.Enter(Stencil.InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource.Stencil", typeof(Stencil).Assembly);
                            System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(Stencil.InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        /// <summary>
        ///   A lock object to use with the lock keyword.
        ///   Because we are static, it is important to lock on a unique object and not on the type itself.
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), (object)null);
                }
                return _internalSyncObject;
            }
        }

        /// <summary>
        ///      Overrides the current thread's CurrentUICulture property for all
        ///      resource lookups using this strongly typed resource class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        #region PropertyArea
        /// <summary>
        ///   Looks up a localized string similar to Basic Shapes.
        /// </summary>
        public static string Stencil_BasicShapes {
            get {
                return ResourceManager.GetString("Stencil_BasicShapes", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename....
        /// </summary>
        public static string Stencil_ButtonRename {
            get {
                return ResourceManager.GetString("Stencil_ButtonRename", _resourceCulture);
            }
        }

        public static string Stencil_ComponentContextMenu_Copy {
            get {
                return ResourceManager.GetString("Stencil_ComponentContextMenu_Copy", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy To....
        /// </summary>
        public static string Stencil_ComponentContextMenu_CopyToAnother {
            get {
                return ResourceManager.GetString("Stencil_ComponentContextMenu_CopyToAnother", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut.
        /// </summary>
        public static string Stencil_ComponentContextMenu_Cut {
            get {
                return ResourceManager.GetString("Stencil_ComponentContextMenu_Cut", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Graphic....
        /// </summary>
        public static string Stencil_ComponentContextMenu_Edit {
            get {
                return ResourceManager.GetString("Stencil_ComponentContextMenu_Edit", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no stencils available..
        /// </summary>
        public static string Stencil_ComponentContextMenu_NoWritebleStencils {
            get {
                return ResourceManager.GetString("Stencil_ComponentContextMenu_NoWritebleStencils", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string Stencil_ComponentContextMenu_Properties {
            get {
                return ResourceManager.GetString("Stencil_ComponentContextMenu_Properties", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        public static string Stencil_ComponentContextMenu_Remove {
            get {
                return ResourceManager.GetString("Stencil_ComponentContextMenu_Remove", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name is blank..
        /// </summary>
        public static string Stencil_ComponentProperty_BlankNameError {
            get {
                return ResourceManager.GetString("Stencil_ComponentProperty_BlankNameError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Input.
        /// </summary>
        public static string Stencil_ComponentProperty_InvalidInput {
            get {
                return ResourceManager.GetString("Stencil_ComponentProperty_InvalidInput", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Stencil.
        /// </summary>
        public static string Stencil_CreateStencil {
            get {
                return ResourceManager.GetString("Stencil_CreateStencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imported ActiveX Control.
        /// </summary>
        public static string Stencil_DefaultDescription_ActiveX {
            get {
                return ResourceManager.GetString("Stencil_DefaultDescription_ActiveX", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imported Windows Form Control.
        /// </summary>
        public static string Stencil_DefaultDescription_Winform {
            get {
                return ResourceManager.GetString("Stencil_DefaultDescription_Winform", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imported WPF Control.
        /// </summary>
        public static string Stencil_DefaultDescription_Wpf {
            get {
                return ResourceManager.GetString("Stencil_DefaultDescription_Wpf", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to add new components with undefined errors{0}--------------------------------------------------------------------------------.
        /// </summary>
        public static string Stencil_DialogAddComponent_FailedToAdd {
            get {
                return ResourceManager.GetString("Stencil_DialogAddComponent_FailedToAdd", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ComponentName.
        /// </summary>
        public static string Stencil_DialogAddComponent_HeaderComponent {
            get {
                return ResourceManager.GetString("Stencil_DialogAddComponent_HeaderComponent", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FullPath.
        /// </summary>
        public static string Stencil_DialogAddComponent_HeaderPath {
            get {
                return ResourceManager.GetString("Stencil_DialogAddComponent_HeaderPath", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string Stencil_DialogAddComponent_HeaderVersion {
            get {
                return ResourceManager.GetString("Stencil_DialogAddComponent_HeaderVersion", _resourceCulture);
            }
        }
        
        public static string Stencil_DialogAddComponent_RestartBuilder {
            get {
                return ResourceManager.GetString("Stencil_DialogAddComponent_RestartBuilder", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Component Assemblies (dll).
        /// </summary>
        public static string Stencil_DialogAddComponent_SelectAssembly {
            get {
                return ResourceManager.GetString("Stencil_DialogAddComponent_SelectAssembly", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Component Assemblies.
        /// </summary>
        public static string Stencil_DialogAddComponent_SelectComponent {
            get {
                return ResourceManager.GetString("Stencil_DialogAddComponent_SelectComponent", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assembly.
        /// </summary>
        public static string Stencil_DialogAddComponent_TabBar {
            get {
                return ResourceManager.GetString("Stencil_DialogAddComponent_TabBar", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Components.
        /// </summary>
        public static string Stencil_DialogAddComponent_TitleBar {
            get {
                return ResourceManager.GetString("Stencil_DialogAddComponent_TitleBar", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Stencil_DialogComponentProperty_LabelDescription {
            get {
                return ResourceManager.GetString("Stencil_DialogComponentProperty_LabelDescription", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Path.
        /// </summary>
        public static string Stencil_DialogComponentProperty_LabelFilePath {
            get {
                return ResourceManager.GetString("Stencil_DialogComponentProperty_LabelFilePath", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name*.
        /// </summary>
        public static string Stencil_DialogComponentProperty_LabelName {
            get {
                return ResourceManager.GetString("Stencil_DialogComponentProperty_LabelName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string Stencil_DialogComponentProperty_LabelType {
            get {
                return ResourceManager.GetString("Stencil_DialogComponentProperty_LabelType", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property.
        /// </summary>
        public static string Stencil_DialogComponentProperty_TitleBar {
            get {
                return ResourceManager.GetString("Stencil_DialogComponentProperty_TitleBar", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete file also.
        /// </summary>
        public static string Stencil_DialogRemoveComponent_CheckBoxDelete {
            get {
                return ResourceManager.GetString("Stencil_DialogRemoveComponent_CheckBoxDelete", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you really want to remove it from Component list?
        ///“{0}”.
        /// </summary>
        public static string Stencil_DialogRemoveComponent_Confirmation {
            get {
                return ResourceManager.GetString("Stencil_DialogRemoveComponent_Confirmation", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove component.
        /// </summary>
        public static string Stencil_DialogRemoveComponent_TitleBar {
            get {
                return ResourceManager.GetString("Stencil_DialogRemoveComponent_TitleBar", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path.
        /// </summary>
        public static string Stencil_DialogRenameComponent_TextBlockFilePath {
            get {
                return ResourceManager.GetString("Stencil_DialogRenameComponent_TextBlockFilePath", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string Stencil_DialogRenameComponent_TitleBar {
            get {
                return ResourceManager.GetString("Stencil_DialogRenameComponent_TitleBar", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Stencil_DialogStencilProperty_LabelDescription {
            get {
                return ResourceManager.GetString("Stencil_DialogStencilProperty_LabelDescription", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name*.
        /// </summary>
        public static string Stencil_DialogStencilProperty_LabelDisplayName {
            get {
                return ResourceManager.GetString("Stencil_DialogStencilProperty_LabelDisplayName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Path.
        /// </summary>
        public static string Stencil_DialogStencilProperty_LabelFilePath {
            get {
                return ResourceManager.GetString("Stencil_DialogStencilProperty_LabelFilePath", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property.
        /// </summary>
        public static string Stencil_DialogStencilProperty_TitleBar {
            get {
                return ResourceManager.GetString("Stencil_DialogStencilProperty_TitleBar", _resourceCulture);
            }
        }
        
        public static string Stencil_DomainControls {
            get {
                return ResourceManager.GetString("Stencil_DomainControls", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file name has an empty character.
        ///{0}.
        /// </summary>
        public static string Stencil_EmptyFileNameChar_Message {
            get {
                return ResourceManager.GetString("Stencil_EmptyFileNameChar_Message", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create &quot;{0}&quot; because part of that file name is already registered.
        ///  Registered file name might be in different case format.
        ///  Unable to create the file..
        /// </summary>
        public static string Stencil_Error_FailedToCreateLinkedPart {
            get {
                return ResourceManager.GetString("Stencil_Error_FailedToCreateLinkedPart", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create stencil.
        /// </summary>
        public static string Stencil_Error_FailedToCreateStencil {
            get {
                return ResourceManager.GetString("Stencil_Error_FailedToCreateStencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to rename &quot;{0}&quot; because part of that file name is already registered.
        ///Registered file name might be in different case format.
        ///The file will not be added..
        /// </summary>
        public static string Stencil_Error_FailedToRenameLinkedPartFile {
            get {
                return ResourceManager.GetString("Stencil_Error_FailedToRenameLinkedPartFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save &quot;{0}&quot;.
        /// </summary>
        public static string Stencil_Error_FailedToSaveStencil {
            get {
                return ResourceManager.GetString("Stencil_Error_FailedToSaveStencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; is invalid format of stencil file..
        /// </summary>
        public static string Stencil_Error_InvalidStencilFile {
            get {
                return ResourceManager.GetString("Stencil_Error_InvalidStencilFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create &quot;{0}&quot; because part of that file name is already registered.
        ///Registered file name might be in different case format.
        ///Unable to create the file..
        /// </summary>
        public static string Stencil_Error_LinkedPartDuplication {
            get {
                return ResourceManager.GetString("Stencil_Error_LinkedPartDuplication", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! An item with the same key has already been added..
        /// </summary>
        public static string Stencil_Exception_AnItemWithTheSameKeyHasAlreadyBeenAdded {
            get {
                return ResourceManager.GetString("Stencil_Exception_AnItemWithTheSameKeyHasAlreadyBeenAdded", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! A stencil containing this component is Read Only..
        /// </summary>
        public static string Stencil_Exception_AStencilContainingThisComponentIsReadOnly {
            get {
                return ResourceManager.GetString("Stencil_Exception_AStencilContainingThisComponentIsReadOnly", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Copied component does not exist..
        /// </summary>
        public static string Stencil_Exception_CopiedComponentDoesNotExist {
            get {
                return ResourceManager.GetString("Stencil_Exception_CopiedComponentDoesNotExist", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to create a file path..
        /// </summary>
        public static string Stencil_Exception_FailedCreateAFilePath {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedCreateAFilePath", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to add an ActiveX component..
        /// </summary>
        public static string Stencil_Exception_FailedToAddAnActiveXComponent {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedToAddAnActiveXComponent", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to convert the icon file..
        /// </summary>
        public static string Stencil_Exception_FailedToConvertTheIconFile {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedToConvertTheIconFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to delete the graphic file..
        /// </summary>
        public static string Stencil_Exception_FailedToDeleteGraphicFile {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedToDeleteGraphicFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to delete the icon file..
        /// </summary>
        public static string Stencil_Exception_FailedToDeleteTheIconFile {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedToDeleteTheIconFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to get the file name..
        /// </summary>
        public static string Stencil_Exception_FailedToGetTheFileName {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedToGetTheFileName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to intantiate the component..
        /// </summary>
        public static string Stencil_Exception_FailedToIntantiateComponent {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedToIntantiateComponent", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to load the stencil..
        /// </summary>
        public static string Stencil_Exception_FailedToLoadStencil {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedToLoadStencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to rename a graphic file..
        /// </summary>
        public static string Stencil_Exception_FailedToRenameAGraphicFile {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedToRenameAGraphicFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to rename the icon file..
        /// </summary>
        public static string Stencil_Exception_FailedToRenameTheIconFile {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedToRenameTheIconFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Failed to update the icon file. The file is currently being used..
        /// </summary>
        public static string Stencil_Exception_FailedToUpdateTheIconFileTheFileIsCurrentlyBeingUsed {
            get {
                return ResourceManager.GetString("Stencil_Exception_FailedToUpdateTheIconFileTheFileIsCurrentlyBeingUsed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Linked parts cannot contain singleton..
        /// </summary>
        public static string Stencil_Exception_LinkedPartsCannotContainSingleton {
            get {
                return ResourceManager.GetString("Stencil_Exception_LinkedPartsCannotContainSingleton", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! No assemblies generated for the control..
        /// </summary>
        public static string Stencil_Exception_NoAssembliesGeneratedForTheControl {
            get {
                return ResourceManager.GetString("Stencil_Exception_NoAssembliesGeneratedForTheControl", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Part file is illegal format..
        /// </summary>
        public static string Stencil_Exception_PartFileIsIllegalFormat {
            get {
                return ResourceManager.GetString("Stencil_Exception_PartFileIsIllegalFormat", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Part file is not found..
        /// </summary>
        public static string Stencil_Exception_PartFileIsNotFound {
            get {
                return ResourceManager.GetString("Stencil_Exception_PartFileIsNotFound", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Part is blank..
        /// </summary>
        public static string Stencil_Exception_PartIsBlank {
            get {
                return ResourceManager.GetString("Stencil_Exception_PartIsBlank", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Recursive linked parts..
        /// </summary>
        public static string Stencil_Exception_RecursiveLinkedParts {
            get {
                return ResourceManager.GetString("Stencil_Exception_RecursiveLinkedParts", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! The stencil is already opened..
        /// </summary>
        public static string Stencil_Exception_StencilAlreadyOpened {
            get {
                return ResourceManager.GetString("Stencil_Exception_StencilAlreadyOpened", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! The type attribute of the IPCSGraphicComponent is invalid..
        /// </summary>
        public static string Stencil_Exception_TheTypeAttributeOfTheComponentIsInvalid {
            get {
                return ResourceManager.GetString("Stencil_Exception_TheTypeAttributeOfTheComponentIsInvalid", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This stencil is Read Only.
        /// </summary>
        public static string Stencil_Exception_ThisStencilIsReadOnly {
            get {
                return ResourceManager.GetString("Stencil_Exception_ThisStencilIsReadOnly", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! This stencil is Read Only: component can not be removed to this..
        /// </summary>
        public static string Stencil_Exception_ThisStencilIsReadOnlyComponentCanNotBeRemoved {
            get {
                return ResourceManager.GetString("Stencil_Exception_ThisStencilIsReadOnlyComponentCanNotBeRemoved", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! This stencil is Read Only. It cannot be closed..
        /// </summary>
        public static string Stencil_Exception_ThisStencilIsReadOnlyItCanNotBeClosed {
            get {
                return ResourceManager.GetString("Stencil_Exception_ThisStencilIsReadOnlyItCanNotBeClosed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! This stencil is Read Only: new component cannot be added to this..
        /// </summary>
        public static string Stencil_Exception_ThisStencilIsReadOnlyNewComponentCanNotBeAddedToThis {
            get {
                return ResourceManager.GetString("Stencil_Exception_ThisStencilIsReadOnlyNewComponentCanNotBeAddedToThis", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR! Wrong stencil file extension..
        /// </summary>
        public static string Stencil_Exception_WrongStencilFileExtension {
            get {
                return ResourceManager.GetString("Stencil_Exception_WrongStencilFileExtension", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to add new new components with undefined errors{0}----------------------------------------{0}FAILED :  {1}{0}.
        /// </summary>
        public static string Stencil_FailedToAddComponent_Message1 {
            get {
                return ResourceManager.GetString("Stencil_FailedToAddComponent_Message1", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No description.
        /// </summary>
        public static string Stencil_FailedToAddComponent_Message2 {
            get {
                return ResourceManager.GetString("Stencil_FailedToAddComponent_Message2", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create &quot;{0}.&quot;.
        /// </summary>
        public static string Stencil_FailedToCreateComponent {
            get {
                return ResourceManager.GetString("Stencil_FailedToCreateComponent", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File access denied.
        ///{0}.
        /// </summary>
        public static string Stencil_FileAccessDenied {
            get {
                return ResourceManager.GetString("Stencil_FileAccessDenied", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assembly.
        /// </summary>
        public static string Stencil_GacUtility_Assembly {
            get {
                return ResourceManager.GetString("Stencil_GacUtility_Assembly", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Icon file cannot be updated:  {0}.
        /// </summary>
        public static string Stencil_IconFileNotUpdated {
            get {
                return ResourceManager.GetString("Stencil_IconFileNotUpdated", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Illegal file name extension.
        ///{0}.
        /// </summary>
        public static string Stencil_IllegalFileExtension {
            get {
                return ResourceManager.GetString("Stencil_IllegalFileExtension", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A file name has an invalid char..
        /// </summary>
        public static string Stencil_InvalidFileNameChar_Message {
            get {
                return ResourceManager.GetString("Stencil_InvalidFileNameChar_Message", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Stencil.
        /// </summary>
        public static string Stencil_MainMenu_NewStencil {
            get {
                return ResourceManager.GetString("Stencil_MainMenu_NewStencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Stencil....
        /// </summary>
        public static string Stencil_MainMenu_OpenStencil {
            get {
                return ResourceManager.GetString("Stencil_MainMenu_OpenStencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stencil.
        /// </summary>
        public static string Stencil_MainMenu_Stencil {
            get {
                return ResourceManager.GetString("Stencil_MainMenu_Stencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Stencil.
        /// </summary>
        public static string Stencil_OpenStencil {
            get {
                return ResourceManager.GetString("Stencil_OpenStencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string Stencil_OverwriteLpt_Confirmation {
            get {
                return ResourceManager.GetString("Stencil_OverwriteLpt_Confirmation", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to overwrite existed file?
        ///(&quot;{0}&quot;).
        /// </summary>
        public static string Stencil_OverwriteLpt_Message {
            get {
                return ResourceManager.GetString("Stencil_OverwriteLpt_Message", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string Stencil_RenameLinkedPartFile {
            get {
                return ResourceManager.GetString("Stencil_RenameLinkedPartFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string Stencil_RenameLinkedPartFile_Confirmation {
            get {
                return ResourceManager.GetString("Stencil_RenameLinkedPartFile_Confirmation", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The {0} has been modified. Want to save first?.
        /// </summary>
        public static string Stencil_SaveSentil_Message {
            get {
                return ResourceManager.GetString("Stencil_SaveSentil_Message", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Stencil.
        /// </summary>
        public static string Stencil_SaveStencil {
            get {
                return ResourceManager.GetString("Stencil_SaveStencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The stencil &quot;{0} has been modified..
        /// </summary>
        public static string Stencil_SaveStencilOnExit_Message1 {
            get {
                return ResourceManager.GetString("Stencil_SaveStencilOnExit_Message1", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to save it?.
        /// </summary>
        public static string Stencil_SaveStencilOnExit_Message2 {
            get {
                return ResourceManager.GetString("Stencil_SaveStencilOnExit_Message2", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified.
        /// </summary>
        public static string Stencil_StencilContainer_Modified {
            get {
                return ResourceManager.GetString("Stencil_StencilContainer_Modified", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add ActiveX Controls....
        /// </summary>
        public static string Stencil_StencilContextMenu_AddActiveX {
            get {
                return ResourceManager.GetString("Stencil_StencilContextMenu_AddActiveX", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add New Control....
        /// </summary>
        public static string Stencil_StencilContextMenu_AddComponent {
            get {
                return ResourceManager.GetString("Stencil_StencilContextMenu_AddComponent", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Custom Control Library....
        /// </summary>
        public static string Stencil_StencilContextMenu_AddDotNet {
            get {
                return ResourceManager.GetString("Stencil_StencilContextMenu_AddDotNet", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Linked Parts....
        /// </summary>
        public static string Stencil_StencilContextMenu_AddLinkedParts {
            get {
                return ResourceManager.GetString("Stencil_StencilContextMenu_AddLinkedParts", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Stencil_StencilContextMenu_Close {
            get {
                return ResourceManager.GetString("Stencil_StencilContextMenu_Close", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Linked Parts....
        /// </summary>
        public static string Stencil_StencilContextMenu_NewLinkedParts {
            get {
                return ResourceManager.GetString("Stencil_StencilContextMenu_NewLinkedParts", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste.
        /// </summary>
        public static string Stencil_StencilContextMenu_Paste {
            get {
                return ResourceManager.GetString("Stencil_StencilContextMenu_Paste", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string Stencil_StencilContextMenu_Properties {
            get {
                return ResourceManager.GetString("Stencil_StencilContextMenu_Properties", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Stencil_StencilContextMenu_Save {
            get {
                return ResourceManager.GetString("Stencil_StencilContextMenu_Save", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save As....
        /// </summary>
        public static string Stencil_StencilContextMenu_SaveAs {
            get {
                return ResourceManager.GetString("Stencil_StencilContextMenu_SaveAs", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Stencil {0}.
        /// </summary>
        public static string Stencil_StencilManager_NewStencil {
            get {
                return ResourceManager.GetString("Stencil_StencilManager_NewStencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stencil {0}.
        /// </summary>
        public static string Stencil_StencilManager_Stencil {
            get {
                return ResourceManager.GetString("Stencil_StencilManager_Stencil", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .NET winform or WPF user control library|*.dll|All Files (*.*)|*.*.
        /// </summary>
        public static string Stencil_StencilService_ActiveXFileFilter {
            get {
                return ResourceManager.GetString("Stencil_StencilService_ActiveXFileFilter", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Linked Parts.
        /// </summary>
        public static string Stencil_StencilService_DescriptionOfNewParts {
            get {
                return ResourceManager.GetString("Stencil_StencilService_DescriptionOfNewParts", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked Parts|*.{0}|All Files (*.*)|*.*.
        /// </summary>
        public static string Stencil_StencilService_LinkedPartFileFilter {
            get {
                return ResourceManager.GetString("Stencil_StencilService_LinkedPartFileFilter", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Linked Parts.
        /// </summary>
        public static string Stencil_StencilService_NewLinkedParts {
            get {
                return ResourceManager.GetString("Stencil_StencilService_NewLinkedParts", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stencil|*.{0}|All Files (*.*)|*.*.
        /// </summary>
        public static string Stencil_StencilService_StencilFileFilter {
            get {
                return ResourceManager.GetString("Stencil_StencilService_StencilFileFilter", _resourceCulture);
            }
        }
        
        public static string Stencil_WindowsControls {
            get {
                return ResourceManager.GetString("Stencil_WindowsControls", _resourceCulture);
            }
        }
        #endregion

        /// <summary>
        ///   Looks up a localized string similar to Do you really want to remove it from Component list?
        ///“{0}”.
        /// </summary>
        public static string Stencil_DialogRemoveComponent_ConfirmationFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_DialogRemoveComponent_Confirmation, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create &quot;{0}&quot; because part of that file name is already registered.
        ///  Registered file name might be in different case format.
        ///  Unable to create the file..
        /// </summary>
        public static string Stencil_Error_FailedToCreateLinkedPartFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_Error_FailedToCreateLinkedPart, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to rename &quot;{0}&quot; because part of that file name is already registered.
        ///Registered file name might be in different case format.
        ///The file will not be added..
        /// </summary>
        public static string Stencil_Error_FailedToRenameLinkedPartFileFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_Error_FailedToRenameLinkedPartFile, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save &quot;{0}&quot;.
        /// </summary>
        public static string Stencil_Error_FailedToSaveStencilFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_Error_FailedToSaveStencil, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; is invalid format of stencil file..
        /// </summary>
        public static string Stencil_Error_InvalidStencilFileFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_Error_InvalidStencilFile, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create &quot;{0}&quot; because part of that file name is already registered.
        ///Registered file name might be in different case format.
        ///Unable to create the file..
        /// </summary>
        public static string Stencil_Error_LinkedPartDuplicationFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_Error_LinkedPartDuplication, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to add new new components with undefined errors{0}----------------------------------------{0}FAILED :  {1}{0}.
        /// </summary>
        public static string Stencil_FailedToAddComponent_Message1Format(object arg0) {
            return string.Format(_resourceCulture, Stencil_FailedToAddComponent_Message1, Environment.NewLine, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create &quot;{0}.&quot;.
        /// </summary>
        public static string Stencil_FailedToCreateComponentFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_FailedToCreateComponent, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File access denied.
        ///{0}.
        /// </summary>
        public static string Stencil_FileAccessDeniedFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_FileAccessDenied, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A file name has an invalid char.
        ///{0}.
        /// </summary>
        public static string Stencil_InvalidFileNameChar_MessageFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_InvalidFileNameChar_Message, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The {0} has been modified. Want to save first?.
        /// </summary>
        public static string Stencil_SaveSentil_MessageFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_SaveSentil_Message, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked Parts|*.{0}|All Files (*.*)|*.*.
        /// </summary>
        public static string Stencil_StencilService_LinkedPartFileFilterFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_StencilService_LinkedPartFileFilter, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stencil|*.{0}|All Files (*.*)|*.*.
        /// </summary>
        public static string Stencil_StencilService_StencilFileFilterFormat(object arg0) {
            return string.Format(_resourceCulture, Stencil_StencilService_StencilFileFilter, arg0);
        }
    }
}
