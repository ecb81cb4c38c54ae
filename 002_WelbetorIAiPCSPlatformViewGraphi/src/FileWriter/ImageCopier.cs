using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Xml;
using System.Xml.XPath;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    /// <summary>
    /// Image Copier to Maintain list of Referenced Images , Copies them to Graphic Working Folder and
    /// updates Uri of the Image in XML.
    /// </summary>
    /// <remarks>
    /// This class is not thread-safe.
    /// </remarks>
    internal class ImageCopier
    {
        #region Private Members
        /// <summary>
        /// Base Directory of XAML
        /// </summary>
        private String XamlWorkingDir = String.Empty;
        /// <summary>
        /// image index
        /// </summary>
        private int imgIndx = 0;
        /// <summary>
        /// List of Referenced Images 
        /// </summary>
        private List<string> referencedImageList;
        /// <summary>
        /// File Set containing Extenal Referenced Images
        /// </summary>
        internal Hashtable extReferencedImageColl;
        #endregion

        #region public Constructors
        /// <summary>
        /// Initializes a new instance of ImageCopier class.
        /// </summary>
        public ImageCopier()
        {
            // Keys are compared without regard to case, so two references to one file that differ
            // only in letter case share one indexed copy.
            extReferencedImageColl = new Hashtable(StringComparer.OrdinalIgnoreCase);
            referencedImageList = new List<string>();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets list of Referenced Images for a Particular Graphic File.
        /// </summary>
        public List<string> ReferencedImageList
        {
            get
            {
                return referencedImageList;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the Updated Element.
        /// </summary>
        /// <param name="rootElement">FrameworkElemet whose properties are to be modified</param>
        /// <param name="xamlFileDir">Directory where XAML files are been parsed.</param>
        /// <returns>Updated XML Document</returns>
        public XmlDocument GetUpdatedElement(FrameworkElement rootElement, String xamlFileDir)
        {
            string errorMessage;
            if ((rootElement == null) ||
                String.IsNullOrEmpty(xamlFileDir))
            {
                errorMessage = String.Format(Resources.INVALID_ARGUMENT, "rootElement or xamlFileDir");
                throw new ArgumentException(errorMessage);
            }

            //Setting the Edit Directory of Current File
            this.XamlWorkingDir = xamlFileDir;

            // Serializes xaml element into a canvas representation markup string.
            string updatedCanvasOuterXml = XamlWriter.Save(rootElement);

            // XamlWriter writes clr-namespace mappings with only the simple assembly name; this
            // rewrites them to the full name of the matching GAC assembly so the saved markup
            // binds to that exact assembly.
            updatedCanvasOuterXml = ReplaceWithAssemblyStrongNames(updatedCanvasOuterXml);

            // Updated for GB revertion to GE 
            updatedCanvasOuterXml = FileSystemHelper.UpdateBrushExtensionNameSpace(updatedCanvasOuterXml);

            // Updates canvas xml element with image/movie references body.
            XmlDocument xmlDoc = new XmlDocument();
            // The text is parsed again into a DOM because image links are rewritten node by node,
            // which cannot be done on the serialized string.
            xmlDoc.LoadXml(updatedCanvasOuterXml);
            // This copies referenced pictures into the working folder and fills
            // ReferencedImageList, so one ImageCopier must not be reused across drawings unless
            // that list is meant to grow.
            UpdateImageSource(xmlDoc);
            return xmlDoc;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Replaces all assembly data from references file name to assembly full name.
        /// </summary>
        /// <param name="canvas">root canvas of XAML to be serialized as a string.</param>
        /// <returns> Updated XAML containing in string format.</returns>
        private static string ReplaceWithAssemblyStrongNames(string canvas)
        {
            // Only assemblies already loaded in this AppDomain can be mapped; a referenced
            // assembly that is not loaded keeps its simple name in the markup.
            Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            IList<string> refAssembList = GetInScopeAssemblies(canvas);

            // Collection to keep the name and array of particular assembly 
            IDictionary<string, string> assemblyNames = GetFilteredDict(loadedAssemblies, refAssembList);

            string strKeyAssemblyName = string.Empty;
            string strValueAssemblyName = string.Empty;
            string keyValueReplamentStr1 = string.Empty;
            string keyValueReplamentStr2 = string.Empty;

            foreach (KeyValuePair<string, string> assemblyName in assemblyNames)
            {
                strKeyAssemblyName = assemblyName.Key;
                strValueAssemblyName = assemblyName.Value.Replace(", ", ",");

                // The match includes the leading ";assembly=" and the closing quote, so only a
                // whole attribute value ending in that exact simple name is replaced and longer
                // names that share a prefix are left alone.
                keyValueReplamentStr1 = ";" + "assembly=" + strKeyAssemblyName + "\"";
                keyValueReplamentStr2 = ";" + "assembly=" + strValueAssemblyName + "\"";

                canvas = canvas.Replace(keyValueReplamentStr1, keyValueReplamentStr2);
            }
            return canvas;
        }

        /// <summary>
        /// Create the list of referenced assemblies.
        /// </summary>
        /// <param name="canvas">XAML.</param>
        /// <returns>List of referenced assemblies.</returns>
        private static IList<string> GetInScopeAssemblies(string canvas)
        {
            string extAssemblyName = string.Empty;
            IList<string> refAssembList = new List<string>();

            TextReader textReader = new StringReader(canvas);
            XPathDocument xpathDocument = new XPathDocument(textReader);
            XPathNavigator xpathNavigator = xpathDocument.CreateNavigator();
            // Only namespaces in scope on the first element are read, so mappings declared deeper
            // in the tree are not strong-named.
            xpathNavigator.MoveToFollowing(XPathNodeType.Element);
            IDictionary<string, string> namespaces = xpathNavigator.GetNamespacesInScope(XmlNamespaceScope.All);
            foreach (KeyValuePair<string, string> eachNamespace in namespaces)
            {
                extAssemblyName = ExtractAssemblyName(eachNamespace.Value);
                if (!string.IsNullOrEmpty(extAssemblyName))
                {
                    refAssembList.Add(extAssemblyName);
                }
            }
            return refAssembList;
        }

        /// <summary>
        /// Creates and returns the filtered dictionary object.
        /// </summary>
        /// <param name="loadedAssemblies">Currently loaded assemblies.</param>
        /// <param name="refAssembList">List of assemblies to be filtered ans stored.</param>
        /// <returns>Dictionary object for the filtered data.</returns>
        static IDictionary<string, string> GetFilteredDict(Assembly[] loadedAssemblies, IList<string> refAssembList)
        {
            IDictionary<string, string> assemblyNames = new Dictionary<string, string>();

            string simpleAssemblyName = string.Empty;
            string fullAssemblyName = string.Empty;
            string currentStoredAssembly = string.Empty;
            foreach (System.Reflection.Assembly assembly in loadedAssemblies)
            {
                simpleAssemblyName = assembly.GetName().Name;
                fullAssemblyName = assembly.FullName;

                // Only GAC assemblies are mapped; assemblies loaded privately keep their simple
                // name.
                if (refAssembList.Contains(simpleAssemblyName) && assembly.GlobalAssemblyCache)
                {
                    if (assemblyNames.ContainsKey(simpleAssemblyName))
                    {
                        currentStoredAssembly = assemblyNames[simpleAssemblyName];
                        // When several versions of the same GAC assembly are loaded, the highest
                        // version wins.
                        if (IsCurrentVersionLatest(fullAssemblyName, currentStoredAssembly))
                        {
                            assemblyNames[simpleAssemblyName] = fullAssemblyName;
                        }
                    }
                    else
                    {
                        assemblyNames.Add(simpleAssemblyName, fullAssemblyName);
                    }
                }
            }
            return assemblyNames;
        }

        /// <summary>
        /// Extracts assembly name from namepsace's value.
        /// </summary>
        /// <param name="namespaceName">Namespace value.</param>
        /// <returns>Assembly name</returns>
        static string ExtractAssemblyName(string namespaceName)
        {
            string assemblyKeyword = "assembly=";
            string extractedAssemblyName = string.Empty;
            int indxOfAssemblyKeyWord = namespaceName.IndexOf(assemblyKeyword);
            if (indxOfAssemblyKeyWord >= 0)
            {
                indxOfAssemblyKeyWord = indxOfAssemblyKeyWord + assemblyKeyword.Length;
                // Everything after "assembly=" is taken to the end of the value, e.g.
                // "clr-namespace:X;assembly=Foo" gives "Foo"; with no keyword the result is empty
                // and the namespace is skipped.
                extractedAssemblyName = namespaceName.Substring(indxOfAssemblyKeyWord);
            }
            return extractedAssemblyName;
        }

        /// <summary>
        /// Returns whether the current Assembly is Greater than stored Assembly
        /// </summary>
        /// <param name="currentValue">Current Assembly Full Name to compare</param>
        /// <param name="storedValue">Previoulsy stored Assembly Full Name to compare</param>
        /// <returns></returns>
        static bool IsCurrentVersionLatest(string currentValue, string storedValue)
        {
            AssemblyName tempAssembyName = null;
            bool isCurrentVersionLatest = false;

            tempAssembyName = new AssemblyName(storedValue);
            Version storedVersion = tempAssembyName.Version;

            tempAssembyName = new AssemblyName(currentValue);
            Version currentVersion = tempAssembyName.Version;

            // Only a strictly greater version replaces the stored one, so for equal versions the
            // first one seen is kept.
            if (currentVersion.CompareTo(storedVersion) > 0)
            {
                isCurrentVersionLatest = true;
            }
            return isCurrentVersionLatest;
        }

        /// <summary>
        /// Updates Image Source of Images and ImageBrush
        /// </summary>
        /// <param name="xmlDoc">Document containing xml tree of Graphics.</param>
        private void UpdateImageSource(XmlDocument xmlDoc)
        {
            string absolutePath = string.Empty;
            string indexedFile = string.Empty;
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmgr.AddNamespace("mswinfx", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");

            //Find All Image Nodes in the Xml
            XmlNodeList imageNodeList = xmlDoc.DocumentElement.SelectNodes("//mswinfx:Image", nsmgr);
            foreach (XmlNode imageNode in imageNodeList)
            {
                indexedFile = string.Empty;
                //Condition to check whether Image Source is BitmapImage whose URI is to be updated
                if (imageNode.HasChildNodes && imageNode.FirstChild.FirstChild.LocalName.Equals("BitmapImage"))
                {
                    UpdateBitmapImageNode(imageNode, ref indexedFile);
                }
                else
                {
                    XmlAttribute imageSource = (XmlAttribute)imageNode.Attributes.GetNamedItem("Source");
                    absolutePath = imageSource != null ? imageSource.Value : null;
                    if (!IsFileUri(absolutePath))
                    {
                        // Sources that are not local files, such as pack URIs, are left as they
                        // are and are not listed as referenced.
                        continue;
                    }
                    indexedFile = GetIndexedFileName(absolutePath);

                    //Remove the Source from Image Attribute List,As this is to be replaced with Image.Source
                    imageNode.Attributes.Remove(imageSource);
                    AddBitmapImageNode(xmlDoc, imageNode, indexedFile, "Image.Source");

                }

                // An empty name means the picture could not be resolved or copied, so the link is
                // replaced with the built-in placeholder bitmap instead of being left dangling.
                if (string.IsNullOrEmpty(indexedFile))
                {
                    //Remove Image.Source Node and Add Source Attribute with default Image
                    XmlNode imageCopySourceToRemove = imageNode.SelectSingleNode("mswinfx:Image.Source", nsmgr);
                    imageNode.RemoveChild(imageCopySourceToRemove);
                    XmlAttribute attribForDefImage = xmlDoc.CreateAttribute("Source");
                    attribForDefImage.Value = "pack://application:,,,/Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;Component/Images/DefaultImageFile.bmp";
                    imageNode.Attributes.Append(attribForDefImage);
                }
                else if (!string.IsNullOrEmpty(indexedFile))
                {
                    // Full paths inside the working folder are recorded so the caller knows which
                    // files this drawing uses.
                    this.referencedImageList.Add(Path.Combine(this.XamlWorkingDir, indexedFile));
                }
            }

            //Find All ImageBrush Nodes in the Xml
            XmlNodeList imageBrushNodeList = xmlDoc.DocumentElement.SelectNodes("//mswinfx:ImageBrush", nsmgr);
            foreach (XmlNode imageBrushNode in imageBrushNodeList)
            {
                indexedFile = string.Empty;
                //Condition to check whether Image Source is BitmapImage whose URI is to be updated
                if (imageBrushNode.HasChildNodes && imageBrushNode.FirstChild.FirstChild.LocalName.Equals("BitmapImage"))
                {
                    UpdateBitmapImageNode(imageBrushNode, ref indexedFile);
                }
                else
                {
                    XmlAttribute imageSource = (XmlAttribute)imageBrushNode.Attributes.GetNamedItem("ImageSource");
                    absolutePath = imageSource != null ? imageSource.Value : null;
                    if (!IsFileUri(absolutePath))
                    {
                        continue;
                    }
                    indexedFile = GetIndexedFileName(absolutePath);

                    //Remove the ImageSource from ImageBrush Attribute List,As this is to be replaced with ImageBrush. ImageSource
                    imageBrushNode.Attributes.Remove(imageSource);
                    AddBitmapImageNode(xmlDoc, imageBrushNode, indexedFile, "ImageBrush.ImageSource");
                }

                if (string.IsNullOrEmpty(indexedFile))
                {
                    // A brush with no usable picture is swapped for the default DrawingBrush from
                    // resources rather than an empty ImageBrush.
                    AddDefaultDrawingBrush(xmlDoc, imageBrushNode, nsmgr);
                }
                else if (!string.IsNullOrEmpty(indexedFile))
                {
                    this.referencedImageList.Add(Path.Combine(this.XamlWorkingDir, indexedFile));
                }
            }
        }

        /// <summary>
        /// Updates Relative Source to Absolute Source by removing BaseUri and Adding Absolute Path For Bitmap Image Node.
        /// </summary>
        /// <param name="imageNode">Image or ImageBrush node holding the BitmapImage</param>
        /// <param name="indexedFile">Out Parameter with Absolute File Path of Newly Created BitmapImage</param>
        private void UpdateBitmapImageNode(XmlNode imageNode, ref string indexedFile)
        {
            XmlNode bitmapImageNodeObj = imageNode.FirstChild.FirstChild;
            XmlAttributeCollection attributeColl = bitmapImageNodeObj.Attributes;

            if (null == attributeColl)
            {
                return;
            }

            XmlAttribute baseUri = (XmlAttribute)attributeColl.GetNamedItem("BaseUri");
            XmlAttribute uriSource = (XmlAttribute)attributeColl.GetNamedItem("UriSource");
            XmlAttribute cacheOption = (XmlAttribute)attributeColl.GetNamedItem("CacheOption");
            // CacheOption is forced to OnLoad so the bitmap is read fully at load time and the
            // file is not held open afterwards.
            if (null == cacheOption)
            {
                cacheOption = bitmapImageNodeObj.OwnerDocument.CreateAttribute("CacheOption");
                cacheOption.Value = "OnLoad";
                bitmapImageNodeObj.Attributes.Append(cacheOption);
            }
            else if (!cacheOption.Value.Equals("OnLoad"))
            {
                cacheOption.Value = "OnLoad";
            }

            string basePath = (null == baseUri) ? string.Empty : baseUri.Value;
            string imagePath = uriSource.Value;

            //If baseUri is null and imagePath is "filePath/null.jpg" then combinePath will be "filePath/null.jpg"
            //so if baseUri is null and image is not found such case will be handled here
            string combinedPath = Path.Combine(basePath, imagePath);
            // A non-file URI leaves indexedFile empty, and the caller then substitutes the
            // placeholder.
            if (!IsFileUri(combinedPath))
            {
                return;
            }
            indexedFile = GetIndexedFileName(combinedPath);
            // BaseUri is removed because the UriSource now holds a bare file name that resolves
            // against the drawing's own folder.
            bitmapImageNodeObj.Attributes.Remove(baseUri);
            uriSource.Value = indexedFile;
        }

        /// <summary>
        /// Convert Image Brush to Drawing Brush
        /// </summary>
        /// <param name="xmlDoc">Document containing xml tree of Graphics.</param>
        /// <param name="imageBrushNode">An ImageBrush Xml Node</param>
        /// <param name="nsmgr">Xml Namesapace Object</param>
        private static void AddDefaultDrawingBrush(XmlDocument xmlDoc, XmlNode imageBrushNode, XmlNamespaceManager nsmgr)
        {
            XmlNode parentOfImageBrush = imageBrushNode.ParentNode;
            parentOfImageBrush.RemoveChild(imageBrushNode);
            XmlDocument drawingBrushDoc = new XmlDocument();
            drawingBrushDoc.LoadXml(Resources.DRAWINGBRUSH);
            XmlNode drawingBrushNode = drawingBrushDoc.DocumentElement.SelectSingleNode("//mswinfx:DrawingBrush", nsmgr);
            XmlNode importedDrawingBrushNode = xmlDoc.ImportNode(drawingBrushNode, true);
            parentOfImageBrush.AppendChild(importedDrawingBrushNode);
        }

        /// <summary>
        ///  Adds Image. Source with Image Name to Image Node
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <param name="xmlNode">Image or ImageBrush Node</param>
        /// <param name="indexedFileName">Indexed image file name</param>
        /// <param name="elementNode">Node Element Key or ImageBrush.ImageSource</param>
        private static void AddBitmapImageNode(XmlDocument xmlDocument, XmlNode xmlNode, string indexedFileName, string elementNode)
        {
            String nameSpacePrefix = xmlNode.Prefix;
            // The new property element reuses the prefix of the owning node so it stays in the
            // same presentation namespace as its parent.
            XmlNode imageCopySource = xmlDocument.CreateElement(nameSpacePrefix, elementNode, @"http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            XmlNode bitmapImage = xmlDocument.CreateElement(nameSpacePrefix, "BitmapImage", @"http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            XmlAttribute xmlAttrib = null;

            xmlAttrib = xmlDocument.CreateAttribute("UriSource");
            xmlAttrib.Value = indexedFileName;
            bitmapImage.Attributes.Append(xmlAttrib);

            xmlAttrib = xmlDocument.CreateAttribute("CreateOptions");
            xmlAttrib.Value = "IgnoreImageCache";
            bitmapImage.Attributes.Append(xmlAttrib);

            xmlAttrib = xmlDocument.CreateAttribute("CacheOption");
            xmlAttrib.Value = "OnLoad";
            bitmapImage.Attributes.Append(xmlAttrib);

            imageCopySource.AppendChild(bitmapImage);
            xmlNode.AppendChild(imageCopySource);
        }

        /// <summary>
        /// Checks whether File Url is of form "C:\\"
        /// </summary>
        /// <param name="absolutePath">File Absolure Path</param>
        /// <returns>True- File Url is of form "C:\\" else false</returns>
        private static bool IsFileUri(string absolutePath)
        {
            bool isFile = false;
            try
            {
                if (!String.IsNullOrEmpty(absolutePath))
                {
                    // A relative or malformed path throws UriFormatException and counts as "not a
                    // file".
                    Uri uri = new Uri(absolutePath);
                    isFile = uri.IsFile;
                }
            }
            catch (UriFormatException)
            {
            }
            return isFile;
        }

        /// <summary>
        /// Generates indexed file name and copies it to the Temporary Image Folder.
        /// </summary>
        /// <param name="absolutePath">Image Path.</param>
        /// <returns>Image Relative Path of Copied Path.</returns>
        private string GetIndexedFileName(string absolutePath)
        {
            string temp = string.Empty;
            string indexedFile = string.Empty;
            try
            {
                absolutePath = new Uri(absolutePath).LocalPath;
                string textureFolderPath = ProductEnvironment.GetGraphicPackageDataPath();

                // A picture already in the working folder keeps its name and is not copied again.
                if (Path.GetDirectoryName(absolutePath).Equals(this.XamlWorkingDir, StringComparison.OrdinalIgnoreCase))
                {
                    // Image File is Available in the current Target Directory
                    indexedFile = Path.GetFileName(absolutePath);
                }
                else if (IsThisAbsoluteTexturePath(absolutePath, textureFolderPath))
                {
                    HandleTextureFileCopy(absolutePath, out indexedFile, true);
                }
                else if (IsThisPrefixedTextureFile(absolutePath))
                {
                    HandleTextureFileCopy(absolutePath, out indexedFile, false);
                }
                else if (extReferencedImageColl.ContainsKey(absolutePath))
                {
                    // Image is already available in one of the XAMLs
                    indexedFile = extReferencedImageColl[absolutePath].ToString();
                }
                else
                {
                    string imgExt = Path.GetExtension(absolutePath);
                    // The index keeps rising past names already on disk, e.g. if 1.png and 2.png
                    // exist a new .png becomes 3.png; the counter is per instance, so names stay
                    // unique within one save.
                    do
                    {
                        this.imgIndx++;
                        indexedFile = imgIndx.ToString() + imgExt;
                        temp = Path.Combine(XamlWorkingDir, indexedFile);
                    } while (File.Exists(temp));

                    // Recording the mapping before copying means later references to the same
                    // source reuse this name; if the copy then throws, the mapping stays.
                    extReferencedImageColl.Add(absolutePath, indexedFile);

                    if (!absolutePath.Equals(temp))
                    {
                        FileSystemHelper.FileCopy(absolutePath, temp, true);

                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                indexedFile = string.Empty;
            }
            catch (NullReferenceException)
            {
                indexedFile = string.Empty;
            }
            catch (FileNotFoundException)
            {
                indexedFile = string.Empty;
            }
            catch (UriFormatException)
            {
                indexedFile = string.Empty;
            }
            return indexedFile;
        }

        /// <summary>
        /// Check whether image source path is of prefixed texture provided During Graphic Designing.
        /// </summary>
        /// <param name="imgSrcPath">Immage path</param>
        /// <returns>True- if image source path is of prefixed texture</returns>
        private static bool IsThisPrefixedTextureFile(string imgSrcPath)
        {
            try
            {
                string file = Path.GetFileName(imgSrcPath);
                // A file name shorter than the prefix makes Substring throw ArgumentException,
                // which is caught and treated as not prefixed.
                return file.Substring(0, ComponentConstants.TexturePrefix.Length).Equals(ComponentConstants.TexturePrefix);
            }
            catch (ArgumentException)
            {
            }
            catch (NullReferenceException)
            {
            }
            return false;
        }

        /// <summary>
        /// Checks whether source file path is texture instaleld path or not
        /// </summary>
        /// <param name="imgSrcPath">Source File Path</param>
        /// <param name="textureInstPath">Texture Container Folder Path During installation</param>
        /// <returns>True- if source file path is texture instaleld path</returns>
        private static bool IsThisAbsoluteTexturePath(string imgSrcPath, string textureInstPath)
        {
            try
            {
                int textureInstFolderNameIndex = textureInstPath.ToLower().IndexOf("welbetor");
                // Both paths are compared from their first "welbetor" segment onward, so the same
                // install tree under different roots still matches; if the marker is missing,
                // IndexOf gives -1, Substring throws, and the result is false.
                string textureInstOptimizedFolderPath = textureInstPath.Substring(textureInstFolderNameIndex);
                int imgSrcFolderNameIndex = imgSrcPath.ToLower().IndexOf("welbetor");
                String imgSrcOptimzedFolderPath = imgSrcPath.Substring(imgSrcFolderNameIndex, textureInstOptimizedFolderPath.Length);

                if (String.Compare(textureInstOptimizedFolderPath, imgSrcOptimzedFolderPath, true) == 0)
                {
                    return true;
                }
            }
            catch (ArgumentException)
            {
            }
            catch (NullReferenceException)
            {
            }

            return false;
        }

        /// <summary>
        /// Handles copying of Texture file to working folder.
        /// </summary>
        /// <param name="absolutePath">Absoule source path of image</param>
        /// <param name="relativeFileName">Realtive target path of image</param>
        /// <param name="prefixTexture">True-prefix texture name</param>
        private void HandleTextureFileCopy(string absolutePath, out string relativeFileName, bool prefixTexture)
        {
            relativeFileName = Path.GetFileName(absolutePath);

            if (prefixTexture)
            {
                // Textures taken from the install folder get the prefix, so a later save
                // recognizes them through the prefixed-file check.
                relativeFileName = ComponentConstants.TexturePrefix + relativeFileName;
            }

            string targetTextureFilePath = Path.Combine(XamlWorkingDir, relativeFileName);

            // The copy overwrites any file of the same name, unlike indexed copies, which pick a
            // free name.
            FileSystemHelper.FileCopy(absolutePath, targetTextureFilePath, true);
        }

        #endregion

        #region Dispose Method
        /// <summary>
        /// Release the obejects holding system resources.
        /// </summary>
        public void Dispose()
        {
            // clears the hashtables
            if (this.extReferencedImageColl != null)
            {
                this.extReferencedImageColl.Clear();
            }
            // The collections are set to null afterwards, so any later call on this instance
            // throws.
            this.extReferencedImageColl = null;

            // clears the generic lists
            if (this.referencedImageList != null)
            {
                this.referencedImageList.Clear();
            }
            this.referencedImageList = null;
        }
        #endregion
    }
}
