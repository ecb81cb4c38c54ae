namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Xaml;
    using System.Xaml.Schema;
    using System.Xml;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;

    /// <summary>
    /// Compiles a XAML file into BAML, the form the BAML loader reads back
    /// (see <see cref="FileLoader.BamlReaderNet4"/>). It uses a class that
    /// PresentationFramework keeps to itself, reached through reflection: the BAML writer that
    /// .NET Framework 4.8 holds at run time, fed node by node from the XAML.
    /// </summary>
    public class BAMLBuildEngine
    {
        private static readonly BAMLBuildEngine instance = new BAMLBuildEngine();

        private const string XamlLanguageNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        private const string XmlnsNamespace = "http://www.w3.org/2000/xmlns/";

        private const string XmlNamespace = "http://www.w3.org/XML/1998/namespace";

        private BAMLBuildEngine()
        {
        }

        /// <summary>
        /// The engine; every build engine type compiles the same way.
        /// </summary>
        public static BAMLBuildEngine Instance(BuildEngineType buildEngineType)
        {
            return instance;
        }

        /// <summary>
        /// Compiles the XAML file into BAML written to the stream. Relative references in the
        /// XAML are kept as written; the loader resolves them against the BAML file's folder.
        /// </summary>
        public void Save(string xamlPath, Stream bamlStream)
        {
            if (string.IsNullOrEmpty(xamlPath) || bamlStream == null)
            {
                throw new FileAccessorArgumentException(Resources.BAML_NULL_ARG);
            }

            if (!File.Exists(xamlPath))
            {
                throw new FileAccessorFileNotFoundException(Resources.BAML_MISSING_FILE + " " + xamlPath);
            }

            if (!bamlStream.CanWrite)
            {
                throw new FileAccessorException(Resources.BAML_NOT_WRITABLE);
            }

            try
            {
                // The WPF types are only touched in Build, so the checks above run without them.
                Build(xamlPath, bamlStream);
                bamlStream.Flush();
            }
            catch (TargetInvocationException ex)
            {
                throw new FileAccessorException(Resources.BAML_FAILED + " " + xamlPath, ex.InnerException ?? ex);
            }
            catch (TypeLoadException ex)
            {
                throw new FileAccessorException(Resources.BAML_FAILED + " " + xamlPath, ex);
            }
            catch (MissingMethodException ex)
            {
                throw new FileAccessorException(Resources.BAML_FAILED + " " + xamlPath, ex);
            }
            catch (XmlException ex)
            {
                throw new FileAccessorException(Resources.BAML_FAILED + " " + xamlPath, ex);
            }
        }

        /// <summary>
        /// Walks the XAML and writes each node through System.Windows.Markup.BamlWriter, an internal
        /// class of PresentationFramework 4.8 (the writer behind its BAML localization API). Its
        /// members used here, all public on the internal class: BamlWriter(Stream),
        /// WriteStartDocument(), WriteEndDocument(), WriteStartElement(string assemblyName,
        /// string typeFullName, bool isInjected, bool useTypeConverter), WriteEndElement(),
        /// WriteXmlnsProperty(string localName, string xmlNamespace), WriteDefAttribute(string name,
        /// string value), WriteProperty(string assemblyName, string ownerTypeFullName,
        /// string propName, string value, BamlAttributeUsage propUsage),
        /// WriteStartComplexProperty(string assemblyName, string ownerTypeFullName, string propName),
        /// WriteEndComplexProperty() and WriteText(string textContent,
        /// string typeConverterAssemblyName, string typeConverterName);
        /// System.Windows.Markup.BamlAttributeUsage is an internal enum of PresentationFramework 4.8.
        /// Attribute values that are markup extensions are passed as their text: WriteProperty
        /// expands them itself. Types are resolved through the public
        /// XamlReader.GetWpfSchemaContext() (PresentationFramework) and XamlSchemaContext (System.Xaml).
        /// </summary>
        private static void Build(string xamlPath, Stream bamlStream)
        {
            Assembly presentationFramework = typeof(System.Windows.Markup.XamlReader).Assembly;
            Type writerType = presentationFramework.GetType("System.Windows.Markup.BamlWriter", true);
            Type usageType = presentationFramework.GetType("System.Windows.Markup.BamlAttributeUsage", true);
            object defaultUsage = Enum.ToObject(usageType, 0);
            object bamlWriter = Activator.CreateInstance(writerType,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { bamlStream }, null);
            XamlSchemaContext schemaContext = System.Windows.Markup.XamlReader.GetWpfSchemaContext();

            // Main.xaml is still held open for writing by the file accessor while it is read here.
            using (FileStream xamlStream = new FileStream(xamlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (XmlTextReader xmlReader = new XmlTextReader(xamlStream))
            {
                xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
                Call(bamlWriter, "WriteStartDocument");
                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            bool isEmpty = xmlReader.IsEmptyElement;
                            string name = xmlReader.LocalName;
                            int dot = name.IndexOf('.');
                            Type type = GetType(schemaContext, xmlReader.NamespaceURI, dot < 0 ? name : name.Substring(0, dot));
                            if (dot < 0)
                            {
                                Call(bamlWriter, "WriteStartElement", type.Assembly.FullName, type.FullName, false, false);
                            }
                            else
                            {
                                Call(bamlWriter, "WriteStartComplexProperty", type.Assembly.FullName, type.FullName, name.Substring(dot + 1));
                            }
                            WriteAttributes(bamlWriter, xmlReader, schemaContext, type, defaultUsage);
                            if (isEmpty)
                            {
                                Call(bamlWriter, dot < 0 ? "WriteEndElement" : "WriteEndComplexProperty");
                            }
                            break;
                        case XmlNodeType.EndElement:
                            Call(bamlWriter, xmlReader.LocalName.IndexOf('.') < 0 ? "WriteEndElement" : "WriteEndComplexProperty");
                            break;
                        case XmlNodeType.Text:
                        case XmlNodeType.CDATA:
                        case XmlNodeType.SignificantWhitespace:
                            Call(bamlWriter, "WriteText", xmlReader.Value, null, null);
                            break;
                    }
                }
                Call(bamlWriter, "WriteEndDocument");
            }
        }

        /// <summary>
        /// Writes the namespace declarations of the current element first, since the markup
        /// extensions in its other attributes are resolved through them, then x: directives and
        /// properties. xml: attributes are not written: xml:space is honoured by the reader's
        /// whitespace handling, xml:lang is dropped.
        /// </summary>
        private static void WriteAttributes(object bamlWriter, XmlTextReader xmlReader, XamlSchemaContext schemaContext, Type elementType, object defaultUsage)
        {
            for (bool more = xmlReader.MoveToFirstAttribute(); more; more = xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.NamespaceURI == XmlnsNamespace)
                {
                    Call(bamlWriter, "WriteXmlnsProperty", xmlReader.Prefix.Length == 0 ? string.Empty : xmlReader.LocalName, xmlReader.Value);
                }
            }

            for (bool more = xmlReader.MoveToFirstAttribute(); more; more = xmlReader.MoveToNextAttribute())
            {
                string name = xmlReader.LocalName;
                int dot = name.IndexOf('.');
                if (xmlReader.NamespaceURI == XmlnsNamespace || xmlReader.NamespaceURI == XmlNamespace)
                {
                    continue;
                }
                if (xmlReader.NamespaceURI == XamlLanguageNamespace)
                {
                    Call(bamlWriter, "WriteDefAttribute", name, xmlReader.Value);
                    continue;
                }

                // An attached property names its owner type, in the attribute's namespace or, when
                // it has no prefix, in the default one.
                Type ownerType = dot < 0 ? elementType : GetType(schemaContext,
                    xmlReader.Prefix.Length == 0 ? xmlReader.LookupNamespace(string.Empty) : xmlReader.NamespaceURI,
                    name.Substring(0, dot));
                Call(bamlWriter, "WriteProperty", ownerType.Assembly.FullName, ownerType.FullName,
                    name.Substring(dot + 1), xmlReader.Value, defaultUsage);
            }
            xmlReader.MoveToElement();
        }

        /// <summary>
        /// The CLR type of a XAML type name (a markup extension may drop its "Extension" suffix).
        /// </summary>
        private static Type GetType(XamlSchemaContext schemaContext, string xmlNamespace, string name)
        {
            XamlType xamlType = schemaContext.GetXamlType(new XamlTypeName(xmlNamespace, name))
                ?? schemaContext.GetXamlType(new XamlTypeName(xmlNamespace, name + "Extension"));
            if (xamlType == null || xamlType.UnderlyingType == null)
            {
                throw new TypeLoadException(xmlNamespace + ":" + name);
            }
            return xamlType.UnderlyingType;
        }

        private static void Call(object bamlWriter, string method, params object[] args)
        {
            MethodInfo methodInfo = bamlWriter.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            if (methodInfo == null)
            {
                throw new MissingMethodException(bamlWriter.GetType().FullName, method);
            }
            methodInfo.Invoke(bamlWriter, args);
        }
    }
}
