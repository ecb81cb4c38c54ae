namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Markup;
    using System.Xml;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;

    /// <summary>
    /// Compiles a XAML file into BAML, the form the BAML loader reads back
    /// (see <see cref="FileLoader.BamlReader"/>). Like the loader, it uses the markup parser that
    /// PresentationFramework keeps to itself, reached through reflection.
    /// </summary>
    public class BAMLBuildEngine
    {
        private static readonly BAMLBuildEngine instance = new BAMLBuildEngine();

        private static readonly Assembly presentationFramework = typeof(XamlReader).Assembly;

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
        /// XAML are taken from the XAML file's folder.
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

            ParserContext parserContext = new ParserContext();
            string folder = Path.GetDirectoryName(Path.GetFullPath(xamlPath));
            if (!folder.EndsWith("\\"))
            {
                folder += "\\";
            }
            parserContext.BaseUri = new Uri(folder);

            try
            {
                using (XmlTextReader xmlReader = new XmlTextReader(xamlPath))
                {
                    Type writerType = presentationFramework.GetType("System.Windows.Markup.BamlRecordWriter", true);
                    Type parserType = presentationFramework.GetType("System.Windows.Markup.XamlParser", true);
                    BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

                    object bamlWriter = Activator.CreateInstance(writerType, flags, null,
                        new object[] { bamlStream, parserContext, false }, null);
                    object parser = Activator.CreateInstance(parserType, flags, null,
                        new object[] { parserContext, bamlWriter, xmlReader }, null);
                    parserType.GetMethod("Parse", flags, null, Type.EmptyTypes, null).Invoke(parser, null);
                }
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
        }
    }
}
