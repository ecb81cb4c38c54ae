using System;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services
{
    /// <summary>
    /// Points the image sources of the persistent tree at the files in the graphic folder, so
    /// that the loader finds them relative to its BaseUri: an image the XAML writer copied into
    /// the folder (ExternalFileReference) gets the name of its copy, an image already in the
    /// folder its file name, and, when CopyImage is set, any other image file is copied into the
    /// folder first.
    /// </summary>
    public class ImageSourceUpdater : PostParsingService<IWriteContext>
    {
        private static readonly string[] ImagePropertyNames = { "Source", "ImageSource", "UriSource" };

        public override object Execute(IWriteContext param)
        {
            // Without a graphic folder (saving into already opened streams) there is nothing to
            // point the images at.
            if (param.BaseUri != null)
            {
                UpdateObject(((PersistentObject)param.Persistent).Root, param);
            }
            return ExecuteNext(param);
        }

        private static void UpdateObject(ObjectMapping objectMapping, IWriteContext param)
        {
            foreach (PropertyMapping property in objectMapping.Properties)
            {
                if (property.IsComposite)
                {
                    foreach (ObjectMapping child in property.Children)
                    {
                        UpdateObject(child, param);
                    }
                }
                else if (!property.IsNull && Array.IndexOf(ImagePropertyNames, property.PropertyName) >= 0)
                {
                    UpdateSource(property, param);
                }
            }
        }

        private static void UpdateSource(PropertyMapping property, IWriteContext param)
        {
            Uri source;
            if (!Uri.TryCreate(property.Value, UriKind.Absolute, out source) || !source.IsFile)
            {
                return;
            }

            string sourcePath = source.LocalPath;
            string folder = param.BaseUri.LocalPath.TrimEnd('\\');
            string fileName;

            if (param.ExternalFileReference != null && param.ExternalFileReference.ContainsKey(sourcePath))
            {
                fileName = (string)param.ExternalFileReference[sourcePath];
            }
            else if (string.Equals(Path.GetDirectoryName(sourcePath), folder, StringComparison.OrdinalIgnoreCase))
            {
                fileName = Path.GetFileName(sourcePath);
            }
            else if (param.CopyImage && File.Exists(sourcePath))
            {
                fileName = Path.GetFileName(sourcePath);
                FileSystemHelper.FileCopy(sourcePath, Path.Combine(folder, fileName), true);
            }
            else
            {
                return;
            }

            property.Value = fileName;
        }
    }
}
