using System;
using System.Collections;
using System.IO;
using System.Windows.Markup;
using System.Xml;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    /// <summary>
    /// Performs deep copy of image to specified location and updates xml
    /// </summary>
    public class ImageDeepCopier
    {
        /// <summary>
        /// Specifies the path where image is to be copied
        /// </summary>
        private string tempImagePath;

        /// <summary>
        /// Indexing of copied image
        /// </summary>
        private int imgIndx = 0;

        /// <summary>
        /// Path of folder that contains the copied image
        /// </summary>
        private string tempImageRootFolder;

        /// <summary>
        /// File Set containing Extenal Referenced Images
        /// </summary>
        internal Hashtable extReferencedImageColl = new Hashtable(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// When true, CacheOption is stripped from existing bitmaps and not added to new ones; when
        /// false, new bitmaps get CacheOption OnLoad.
        /// </summary>
        Boolean preventImageFromDeletion = true;

        /// <summary>
        /// Base path to look for an image. Required for windows build.
        /// </summary>
        string baseUri = string.Empty;

        /// <summary>
        /// Initialize Image Deep Copier
        /// </summary>
        /// <param name="path">Full path of folder where image is to be copied</param>
        public ImageDeepCopier(string path)
        {
            this.tempImageRootFolder = path;
            // Each instance copies into its own randomly named subfolder, so copiers sharing one
            // root folder do not collide.
            tempImagePath = Path.GetRandomFileName();
            tempImagePath = Path.Combine(this.tempImageRootFolder, tempImagePath);
            Directory.CreateDirectory(tempImagePath);
        }

        public ImageDeepCopier(string path, string baseUri, Boolean preventImageFromDeletion)
            : this(path)
        {
            this.baseUri = baseUri;
            this.preventImageFromDeletion = preventImageFromDeletion;
        }

        /// <summary>
        /// Performs update of image source to new copied image path and return updated XML
        /// </summary>
        /// <param name="xmlDoc">XmlDocument which contains image node</param>
        /// <returns>updated xml</returns>
        public string UpdateImageSource(XmlDocument xmlDoc)
        {
            string absolutePath = string.Empty;
            string copiedFileName = string.Empty;
            System.Xml.XmlNamespaceManager nsmgr = new System.Xml.XmlNamespaceManager(xmlDoc.NameTable);
            nsmgr.AddNamespace("mswinfx", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");

            //Find All Image Nodes in the Xml
            XmlNodeList imageNodeList = xmlDoc.DocumentElement.SelectNodes("//mswinfx:Image", nsmgr);
            foreach (XmlNode imageNode in imageNodeList)
            {
                copiedFileName = string.Empty;
                //Condition to check whether Image Source is BitmapImage whose URI is to be updated
                XmlNode bitmapImageNode = imageNode.SelectSingleNode("./*/mswinfx:BitmapImage", nsmgr);
                if (bitmapImageNode != null)
                {
                    // Unlike ImageCopier, this finds the BitmapImage by XPath under any property
                    // element, so child order does not matter.
                    UpdateBitmapImageNode(bitmapImageNode, out copiedFileName, tempImagePath);
                }
                else
                {
                    XmlAttribute imageSource = (XmlAttribute)imageNode.Attributes.GetNamedItem("Source");
                    absolutePath = imageSource != null ? imageSource.Value : null;
                    if (!IsFileUri(absolutePath))
                    {
                        continue;
                    }
                    copiedFileName = GetCopiedFileName(absolutePath);

                    //Remove the Source from Image Attribute List,As this is to be replaced with Image.Source
                    imageNode.Attributes.Remove(imageSource);
                    AddBitmapImageNode(xmlDoc, imageNode, copiedFileName, "Image.Source");
                }

                // When the lookup fails the placeholder is used; for ImageBrush nodes no such
                // fallback is applied.
                if (string.IsNullOrEmpty(copiedFileName))
                {
                    //Remove Image.Source Node and Add Source Attribute with default Image
                    XmlNode imageCopySourceToRemove = imageNode.SelectSingleNode("mswinfx:Image.Source", nsmgr);
                    imageNode.RemoveChild(imageCopySourceToRemove);
                    System.Xml.XmlAttribute attribForDefImage = xmlDoc.CreateAttribute("Source");
                    attribForDefImage.Value = "pack://application:,,,/Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;Component/Images/DefaultImageFile.bmp";
                    imageNode.Attributes.Append(attribForDefImage);
                }
            }

            //Find All ImageBrush Nodes in the Xml
            XmlNodeList imageBrushNodeList = xmlDoc.DocumentElement.SelectNodes("//mswinfx:ImageBrush", nsmgr);
            foreach (XmlNode imageBrushNode in imageBrushNodeList)
            {
                copiedFileName = string.Empty;
                //Condition to check whether Image Source is BitmapImage whose URI is to be updated
                XmlNode bitmapImage = imageBrushNode.SelectSingleNode("./*/mswinfx:BitmapImage", nsmgr);
                if (bitmapImage != null)
                {
                    UpdateBitmapImageNode(bitmapImage, out copiedFileName, tempImagePath);
                }
                else
                {
                    XmlAttribute imageSource = (XmlAttribute)imageBrushNode.Attributes.GetNamedItem("ImageSource");
                    absolutePath = imageSource != null ? imageSource.Value : null;
                    if (IsFileUri(absolutePath))
                    {
                        copiedFileName = GetCopiedFileName(absolutePath);

                        //Remove the ImageSource from ImageBrush Attribute List,As this is to be replaced with ImageBrush. ImageSource
                        imageBrushNode.Attributes.Remove(imageSource);
                        AddBitmapImageNode(xmlDoc, imageBrushNode, copiedFileName, "ImageBrush.ImageSource");
                    }
                }
            }
            return xmlDoc.OuterXml;
        }

        /// <summary>
        /// This method can be used to update the image source for any canvas.
        /// </summary>
        /// <remarks>
        /// Currently BitmapImage, ImageSource, ImageBursh of the canvas.
        /// </remarks>
        /// <param name="xaml">
        /// Canvas whose images are to be updated. Pass object if XAML if data is already loaded else pass FilePath.
        /// </param>
        /// <returns>
        /// Updated canvas.
        /// </returns>
        public string UpdateImageSource(string xaml)
        {
            System.Xml.XmlDocument xmldoc = new XmlDocument();
            // Whitespace is preserved so the returned markup differs from the input only in the
            // rewritten image links.
            xmldoc.PreserveWhitespace = true;
            xmldoc.LoadXml(xaml);
            return this.UpdateImageSource(xmldoc);
        }

        /// <summary>
        /// Generate Indexed file name for the copied image.
        /// </summary>
        /// <remarks>
        /// Copied images are named by a running index with the original extension.
        /// If image is already copied it will not be copied again and the same name will be returned.
        /// While copying file if any file is already available with same name it will not be over written.
        /// In such scenraio the index is incremented by 1 again and check is performed until unique file name is found.
        /// </remarks>
        /// <param name="absolutePath">Thr image whose path is to be find</param>
        /// <returns>Returns copied file name</returns>
        private string GetCopiedFileName(string absolutePath)
        {
            string temp = string.Empty;
            string copiedFileName = string.Empty;

            absolutePath = new Uri(absolutePath).LocalPath;
            string textureFolderPath = ProductEnvironment.GetGraphicPackageDataPath();

            // A file already in the temp folder keeps its full path as its name.
            if (Path.GetDirectoryName(absolutePath).Equals(tempImagePath, StringComparison.OrdinalIgnoreCase))
            {
                // Image File is Available in the current Target Directory
                copiedFileName = absolutePath;
            }
            else if (IsThisAbsoluteTexturePath(absolutePath, textureFolderPath))
            {
                HandleTextureFileCopy(absolutePath, out copiedFileName, true);
            }
            else if (IsThisPrefixedTextureFile(absolutePath))
            {
                HandleTextureFileCopy(absolutePath, out copiedFileName, false);
            }
            else if (extReferencedImageColl.ContainsKey(absolutePath))
            {
                // Image is already available in one of the XAMLs
                copiedFileName = extReferencedImageColl[absolutePath].ToString();
            }
            else
            {
                string imgExt = Path.GetExtension(absolutePath);

                do
                {
                    this.imgIndx++;

                    // Names here are full paths inside the temp folder; since copiedFileName is
                    // rooted, Path.Combine returns it unchanged, so temp equals copiedFileName.
                    copiedFileName = Path.Combine(this.tempImagePath, imgIndx.ToString() + imgExt);
                    temp = Path.Combine(tempImagePath, copiedFileName);
                } while (File.Exists(temp));

                extReferencedImageColl.Add(absolutePath, copiedFileName);

                if (!absolutePath.Equals(temp))
                {
                    FileSystemHelper.FileCopy(absolutePath, temp, true);

                }
            }

            return copiedFileName;
        }

        /// <summary>
        /// Copies Texture file to working directory
        /// </summary>
        /// <param name="absolutePath">Texture source path</param>
        /// <param name="copiedFileName">texture working directory path</param>
        /// <param name="prefixTexture">rename the file name else use original name</param>
        private void HandleTextureFileCopy(string absolutePath, out string copiedFileName, bool prefixTexture)
        {
            copiedFileName = Path.GetFileName(absolutePath);

            if (prefixTexture)
            {
                copiedFileName = ComponentConstants.TexturePrefix + copiedFileName;
            }

            copiedFileName = Path.Combine(this.tempImagePath, copiedFileName);

            FileSystemHelper.FileCopy(absolutePath, copiedFileName, true);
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
                return false;
            }
            catch (NullReferenceException)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// check whether image source path is of prefixed texture
        /// </summary>
        /// <param name="imgSrcPath">Image path</param>
        /// <returns>True- if image source path is of prefixed texture</returns>
        private static bool IsThisPrefixedTextureFile(string imgSrcPath)
        {
            try
            {
                string file = Path.GetFileName(imgSrcPath);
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
        /// Copies the referenced image and updates the Bitmap Node of Image and ImageBrush
        /// </summary>
        /// <param name="bitmapImage">BitmapImage node</param>
        /// <param name="indexedFile">Copied File image name</param>
        /// <param name="tempImagePath">Folder where the image is copied</param>
        private void UpdateBitmapImageNode(XmlNode bitmapImage, out string indexedFile, string tempImagePath)
        {
            XmlAttributeCollection attributeColl = bitmapImage.Attributes;

            if (null == attributeColl)
            {
                indexedFile = String.Empty;
                return;
            }

            XmlAttribute baseUri = (XmlAttribute)attributeColl.GetNamedItem("BaseUri");
            XmlAttribute uriSource = (XmlAttribute)attributeColl.GetNamedItem("UriSource");

            // Cache Option Attribute are to be set to default value as it results in application exception
            // and image does not get loaded
            if (preventImageFromDeletion)
            {
                XmlAttribute cacheOption = (XmlAttribute)attributeColl.GetNamedItem("CacheOption");
                bitmapImage.Attributes.Remove(cacheOption);
            }
            // If the node has no BaseUri, the base path given to the constructor is used instead,
            // so relative UriSource values still resolve.
            string basePath = baseUri != null ? baseUri.Value : this.baseUri;

            string imagePath = uriSource.Value;
            Uri sourceUri;
            if (Uri.TryCreate(imagePath, UriKind.Absolute, out sourceUri) && !sourceUri.IsFile)
            {
                indexedFile = imagePath;
                return;
            }
            string combinedPath = Path.Combine(basePath, imagePath);
            // No exceptions are caught here, unlike ImageCopier, so a missing or unreadable
            // picture stops the whole update.
            indexedFile = GetCopiedFileName(combinedPath);
            bitmapImage.Attributes.Remove(baseUri);
            uriSource.Value = indexedFile;
        }

        /// <summary>
        /// Adds Image.Source or ImageBrush.ImageSource with a BitmapImage to the node.
        /// </summary>
        /// <param name="xmlDocument">XUmlDocument which contains image node</param>
        /// <param name="xmlNode">Image node or ImageBrush Node</param>
        /// <param name="indexedFileName">Copied File image name</param>
        /// <param name="elementNode">Node element whether it is Image.Source or ImageBrush.ImageSource</param>
        private void AddBitmapImageNode(XmlDocument xmlDocument, XmlNode xmlNode, string indexedFileName, string elementNode)
        {
            String nameSpacePrefix = xmlNode.Prefix;
            XmlNode imageCopySource = xmlDocument.CreateElement(nameSpacePrefix, elementNode, @"http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            XmlNode bitmapImage = xmlDocument.CreateElement(nameSpacePrefix, "BitmapImage", @"http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            XmlAttribute xmlAttrib = null;
            xmlAttrib = xmlDocument.CreateAttribute("UriSource");
            xmlAttrib.Value = indexedFileName;
            bitmapImage.Attributes.Append(xmlAttrib);
            xmlAttrib = xmlDocument.CreateAttribute("CreateOptions");
            xmlAttrib.Value = "IgnoreImageCache";
            bitmapImage.Attributes.Append(xmlAttrib);

            if (!preventImageFromDeletion)
            {
                xmlAttrib = xmlDocument.CreateAttribute("CacheOption");
                xmlAttrib.Value = "OnLoad";
                bitmapImage.Attributes.Append(xmlAttrib);
            }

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
                    Uri uri = new Uri(absolutePath);
                    isFile = uri.IsFile;
                }
            }
            catch (UriFormatException)
            {
            }
            return isFile;
        }
    }
}
