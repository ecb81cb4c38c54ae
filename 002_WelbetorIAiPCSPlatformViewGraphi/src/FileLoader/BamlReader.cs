/*
 * Loads compiled BAML content into an object tree by invoking the non-public static LoadBaml
 * method of XamlReader through reflection. The MethodInfo is looked up once, when the class is
 * first used, and every Load call reuses it. Reflection failures during lookup or invocation are
 * rethrown as FileAccessorException. That exception carries the resource message joined with the
 * original stack trace text, and the original exception is not attached as the inner exception.
 */
using System.Windows.Markup;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;
using System.IO;
using System.Reflection;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileLoader
{
    public static class BamlReader
    {
        private static MethodInfo GetLoadBamlMtdInfo()
        {
            try
            {
                // NonPublic together with Static is needed for GetMethod to find LoadBaml, since
                // the method is not public.
                return tp.GetMethod("LoadBaml", BindingFlags.Static | BindingFlags.NonPublic);
            }
            catch (System.Reflection.TargetException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
            catch (System.ArgumentException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
             
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
            catch (System.Reflection.TargetParameterCountException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
            catch (System.MethodAccessException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
            catch (System.InvalidOperationException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
        }

        /// <summary>
        /// tp must stay above mtdInfo. Static initializers run in textual order, so moving mtdInfo
        /// first would call GetLoadBamlMtdInfo while tp is still null.
        /// </summary>
        private static System.Type tp = typeof(System.Windows.Markup.XamlReader);
        private static System.Reflection.MethodInfo mtdInfo = GetLoadBamlMtdInfo();

      
        public static object Load(Stream stream, ParserContext pc)
        {
            // A null stream or parser context is rejected here, before any reflection runs.
            PreConditionCheck(stream, pc);
            object[] invokeParam = null;

            try
            {
                // The arguments are the stream, the parser context, null and false, in that order.
                // The array length must match LoadBaml's parameter count, or Invoke throws
                // TargetParameterCountException.
                invokeParam = new object[4];
                invokeParam[0] = stream;
                invokeParam[1] = pc;
                invokeParam[2] = null;
                invokeParam[3] = false;

                return mtdInfo.Invoke(null, invokeParam);
            }
            catch (System.Reflection.TargetException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
            catch (System.ArgumentException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }

            catch (System.Reflection.TargetInvocationException ex)
            {
                // TargetInvocationException wraps any exception thrown inside LoadBaml itself, so
                // failures while parsing the content also surface here as FileAccessorException.
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
            catch (System.Reflection.TargetParameterCountException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
            catch (System.MethodAccessException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
            catch (System.InvalidOperationException ex)
            {
                throw new FileAccessorException(Resources.BAML_LOAD_FAIL + ";" + ex.StackTrace);
            }
            finally
            {
                if (invokeParam != null)
                {
                    invokeParam = null;
                }
            } 
        }

        private static void PreConditionCheck(Stream stream, ParserContext pc)
        {
            if ((stream == null) || (pc == null))
            {
                throw new FileAccessorArgumentException(Resources.BAML_NULL);
            }
        }
    }
}
