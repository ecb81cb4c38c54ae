/*
 * Carries a delegate to Parser.ParseMarkupObject so handlers can parse nested objects into child
 * mappings without holding the Parser itself.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    class ParserContext : IDisposable
    {
        private ParseMarkupObject _internalParseMarkupObject;        

        public ParserContext(Parser parser)
        {
            _internalParseMarkupObject = new ParseMarkupObject(parser.ParseMarkupObject);
        }

        public ParseMarkupObject InternalParseMarkup
        {
            get
            {
                return _internalParseMarkupObject;
            }
        }        

        /// <summary>
        /// After disposal the delegate is null, so any handler that tries to recurse afterwards
        /// fails when it invokes it.
        /// </summary>
        public void Dispose()
        {
            _internalParseMarkupObject = null;
        }
    }
}
