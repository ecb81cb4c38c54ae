using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;
using System.Windows.Controls;
using System.IO;
using System.Xml;
using System.Windows.Markup;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Converters
{
    /// <summary>
    /// Converter class to convert DesignerSurface model from Xaml.
    /// </summary>
    public class DesignerToXamlConverter : IDesignerConverter
    {
        #region Constructor
        #endregion


        #region IDesignerConverter メンバ

        /// <summary>
        /// Converter method to convert Designer model from Xaml.
        /// </summary>
        /// <param name="value">Object which represents model of designer.</param>
        /// <param name="designer">Designer surface.</param>
        /// <exception cref="ArgumentException">
        /// This exception is thrown, when value is not string.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// This exception is thrown, when value is not XML type, when value's root is not <see cref="Canvas"/> type.
        /// </exception>
        public void ConvertTo(object value, IDesignerSurface designer)
        {
            if (!(value is string))
            {
                // Only a XAML string is accepted. Any other type, including null, is rejected
                // before anything is parsed.
                throw new ArgumentException("This Converter can accept only String as value.", "value");
            }
            StringReader reader = new StringReader((string)value);
            XmlReader xmlreader = XmlReader.Create(reader);

            object obj = XamlParser.Load(xmlreader);
            // The parsed root must be a Canvas. Any other root type is rejected and the designer
            // is left unchanged.
            if (!(obj is Canvas))
            {
                throw new ArgumentException("That value object is not acceptable. : " + value.GetType(), "value");
            }

            // On DesignerSurface this setter accepts only the first canvas. Loading into a surface
            // that already has a root throws InvalidOperationException.
            designer.RootCanvas = (Canvas)obj;

        }

        /// <summary>
        /// Converter method to Xaml from designer model.
        /// </summary>
        /// <param name="designer">Designer surface.</param>
        /// <returns>Xaml string which represents Designer model.</returns>
        public object ConvertFrom(IDesignerSurface designer)
        {

            // Root of Designer model is designer.RootCanvas.
            // If Root object has child which implements 
            // IDesignerExtensionService, those services are to be serialized.
            IEnumerator<IDesignerExtensionService> iserviceEnum = designer.ServiceManager.ExtentionServices;
            // Paired with EndSerialize below, and both receive the same enumerator instance.
            // Services change their state for the length of the XamlWriter.Save call.
            DesignerHelper.BeginSerialize(iserviceEnum);

            // XmlWriter setup.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = new String(' ', 4);
            // Each attribute goes on its own line, indented four spaces, so diffs of saved designs
            // stay per attribute.
            settings.NewLineOnAttributes = true;
            settings.Encoding = Encoding.ASCII;

            StringBuilder sb = new StringBuilder();
            XmlWriter writer = XmlWriter.Create(sb, settings);
            
            // This will serialize Designer model.
            XamlWriter.Save(designer.RootCanvas, writer);
            
            // After serializing, specified IDesignerExtensionService objects
            // are changed it's state.
            DesignerHelper.EndSerialize(iserviceEnum);

            return sb.ToString();
        }

        #endregion
    }
}
