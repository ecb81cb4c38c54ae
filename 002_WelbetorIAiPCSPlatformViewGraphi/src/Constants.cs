namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency
{
    using System.Windows.Media;
    using System.Windows;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Constant literals used across the Graphic framework files
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Environment variable name of the Windows directory
        /// </summary>
        public const string WinDir = "Windir";

        /// <summary>
        /// Environment variable name of the temporary directory.
        /// </summary>
        public const string temp = "TEMP";

        /// <summary>
        /// Backslash Symbol
        /// </summary>
        public const string FORWARDSLASH = "\\";

        /// <summary>
        /// Xaml Extension
        /// </summary>
        public const string xamlExt = ".xaml";

        /// <summary>
        /// Baml Extension
        /// </summary>
        public const string bamlExt = ".baml";

        /// <summary>
        /// Edf Extension
        /// </summary>
        public const string edfExt = ".edf";

        /// <summary>
        /// Wkf Extension
        /// </summary>
        public const string wkfExt = ".wkf";

        /// <summary>
        /// Sva Extension
        /// </summary>
        public const string svaExt = ".sva";

        /// <summary>
        /// Lpx Extension
        /// </summary>
        public const string lptExt = ".lpx";

        /// <summary>
        /// Grb Extension
        /// </summary>
        public const string grbExt = ".grb";

        /// <summary>
        /// Png Extension
        /// </summary>
        public const string pngExt = ".png";

        /// <summary>
        /// Separator
        /// </summary>
        public const string SEPARATOR = "~";

        /// <summary>
        /// Dot
        /// </summary>
        public const string DOT = ".";

        /// <summary>
        /// Xaml File Name
        /// </summary>
        public const string XAMLFILENAME = "Main.xaml";

        /// <summary>
        /// Baml FIle name
        /// </summary>
        public const string BAMLFILENAME = "Main.baml";

        /// <summary>
        /// Literal value for the maximum path of the file that can be accomodated
        /// in Windows Operating System - for Qualified path.
        /// </summary>
        public const int QualifiedPathLength = 200;

        /// <summary>
        /// length of hdr length
        /// </summary>
        public const int HDRLENGTH = 768;

        /// <summary>
        /// length of lpx length
        /// </summary>
        public const int LPXHDRLENGTH = 1024;

        /// <summary>
        /// Literal value for file name separator
        /// </summary>
        public const string BKUPFILESYMBOL = "~";

        /// <summary>
        /// Literal value for XML name space prefix
        /// </summary>
        public const string namespacePrefix = "rcsr";

        /// <summary>
        /// Literal value for XML default name space
        /// </summary>
        public const string defaultXmlNamespace =
            "\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"";

        /// <summary>
        /// Literal value for brush extension XML name space
        /// </summary>
        public const string brushExtensionXmlNamespace =
            "\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:rcsr=\"clr-namespace:Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension;assembly=Welbetor.IA.iPCS.Platform.View.Graphic.Common.iPCSBrushExtension\"";

        /// <summary>
        /// Marker string for a file that could not be found.
        /// </summary>
        public const string FILENOTFOUND = "FileNotFound";

		/// <summary>
		/// Default name space uri
		/// </summary>
        public const string defaulNameSpacetUri = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

		/// <summary>
		/// BitmapImage Property
		/// </summary>
        public const string BitmapImage = "BitmapImage";

		/// <summary>
		/// BitmapImage Source Property
		/// </summary>
        public const string Source = "Source";

		/// <summary>
		/// ImageSource Property
		/// </summary>
        public const string ImageSource = "ImageSource";

		/// <summary>
		/// BaseUri Property
		/// </summary>
        public const string BaseUri = "BaseUri";

		/// <summary>
		/// UriSource Property
		/// </summary>
        public const string UriSource = "UriSource";

		/// <summary>
		/// CreateOptions Property
		/// </summary>
        public const string CreateOptions = "CreateOptions";

		/// <summary>
		/// CacheOption Property
		/// </summary>
        public const string CacheOption = "CacheOption";

		/// <summary>
		/// IgnoreImageCache CreateOption Ebale Property
		/// </summary>
        public const string IgnoreImageCache = "IgnoreImageCache";

		/// <summary>
		/// OnLoad CacheOption Ebale Property
		/// </summary>
        public const string OnLoad = "OnLoad";

		/// <summary>
		/// Image.Source Keyword
		/// </summary>
        public const string ImageDotSource = "Image.Source";

		/// <summary>
		/// ImageBrush.ImageSource Keyword
		/// </summary>
        public const string ImageBrushDotSource = "ImageBrush.ImageSource";

		/// <summary>
		/// Constant value of 'welbetor' keyword
		/// </summary>
        public const string Welbetor = "welbetor";

        /// <summary>
        /// Pack URI of the built-in image used when an image source cannot be resolved.
        /// </summary>
        public const string defImageFile = "pack://application:,,,/Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;Component/Images/DefaultImageFile.bmp";

        /// <summary>
        /// Constant value for CustomSerializer configuration section
        /// </summary>
        public const string CustomSerializationConfigurationSection = "CustomSerializerSettings";

        /// <summary>
        /// Constant value for PersistencyExtensionService Namespace
        /// </summary>
        public const string PersistencyExtensionServiceNamespace = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services";

        /// <summary>
        /// Constant value for PersistencyExtensionService AssemblyName
        /// </summary>
        public const string PersistencyExtensionServiceAssemblyName = ", Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services";

        /// <summary>
        /// Constant value for PersistencyExtensionService AssemblyVersion
        /// </summary>
        public const string PersistencyExtensionServiceAssemblyVersion = ", Version=1.0.0.0";

        /// <summary>
        /// Constant value for PersistencyExtensionService AssemblyCulture
        /// </summary>
        public const string PersistencyExtensionServiceAssemblyCulture = ", Culture=neutral";

        /// <summary>
        /// Constant value for PersistencyExtensionService AssemblyPublicKey
        /// </summary>
        public const string PersistencyExtensionServiceAssemblyPublicKey = ", PublicKeyToken=null";

        /// <summary>
        /// Constant value for Load PersistencyExtensionService
        /// </summary>
        public const string LoadServicesName = "Load";

        /// <summary>
        /// Constant value for Save PersistencyExtensionService
        /// </summary>
        public const string SaveServicesName = "Save";

        /// <summary>
        /// Constant value for PersistentTreeWriter
        /// </summary>
        public const string PersistentTreeWriterTypeName = "PersistentTreeWriter";

        /// <summary>
        /// Constant value for Parser
        /// </summary>
        public const string ParserTypeName = "Parser";

        /// <summary>
        /// Constant value for DataSaveService
        /// </summary>
        public const string DataSaveServiceTypeName = "DataSaveService";

        /// <summary>
        /// Constant value for InsertID
        /// </summary>
        public const string InsertIDServiceTypeName = "InsertID";

        /// <summary>
        /// Constant value for LoadComponent
        /// </summary>
        public const string LoadComponentTypeName = "LoadComponent";

        /// <summary>
        /// Constant value for LoadGenericName
        /// </summary>
        public const string LoadGenericNameTypeName = "GNLoadService";

        /// <summary>
        /// Constant value for LoadDataLink
        /// </summary>
        public const string LoadDataLinkTypeName = "DataLinkLoadService";

        /// <summary>
        /// Constant value for ObjectBuilder
        /// </summary>
        public const string ObjectBuilderTypeName = "ObjectBuilder";

        /// <summary>
        /// Constant value for PersistentTreeReader
        /// </summary>
        public const string PersistentTreeReaderTypeName = "PersistentTreeReader";

        /// <summary>
        /// Constant value for ImageSourceUpdater
        /// </summary>
        public const string ImageSourceUpdaterTypeName = "ImageSourceUpdater";

        /// <summary>
        /// Constant value for TouchTargetService
        /// </summary>
        public const string TouchTargetServiceTypeName = "TouchTargetService";

        /// <summary>
        /// Constant value for Main.bin
        /// </summary>
        public const string MainBinaryFileName = "Main.bin";

        /// <summary>
        /// Constant value for DataLink.bin
        /// </summary>
        public const string DataLinkBinaryFileName = "DataLink.bin";

        /// <summary>
        /// Constant value for GenericName.bin
        /// </summary>
        public const string GenericNameBinaryFileName = "GenericName.bin";
    }
}
