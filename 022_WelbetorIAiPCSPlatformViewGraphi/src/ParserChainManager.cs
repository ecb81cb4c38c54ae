/*
 * Provides one shared chain of property handlers for the parser. Each handler checks whether it
 * can take a markup property and otherwise passes it on. The handler added last runs first. The
 * order is simple, UI element collection, composite, list, dictionary, array, enum. A property
 * none of them accepts reaches the end of the chain and is dropped without an entry.
 */
using System.Windows.Markup;
using System.Linq;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ParserHandlers;
using System.Windows.Markup.Primitives;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    class ParserChainManager
    {
        private readonly static object lockObject = new object();
        private volatile static ParserChainManager manager;
        //First handler in the chain readed from rootHandler
        private IPropertyHandler rootHandler;

        private ParserChainManager()
        {
            BuildChain();
        }

        private void BuildChain()
        {
                        //create chain and build PropertyHandlers
            rootHandler = new EnumTypePropertyHandler(null);
            // Each new handler wraps the previous root, so evaluation runs in reverse order of
            // these lines. Moving a line changes which handler wins when several could accept the
            // same property.
            rootHandler = new ArrayPropertyHandler(rootHandler);
            rootHandler = new DictionaryPropertyHandler(rootHandler);
            rootHandler = new ListPropertyHandler(rootHandler);
            rootHandler = new CompositePropertyHandler(rootHandler);
            rootHandler = new UIElementCollectionPropertyHandler(rootHandler);
            rootHandler = new SimplePropertyHandler(rootHandler);
        }

        public void ProcessProperty(MarkupObject markupObject, ParserContext context, MarkupProperty property, ObjectMapping objectMapping)
        {
            rootHandler.ProcessProperty(markupObject, context, property, objectMapping);
        }

        //gets the instance of the manager Singleton
        public static ParserChainManager GetInstance()
        {
            // Double-checked locking on a volatile field means only one instance is built, even
            // when the first calls come from several threads at once.
            if (manager == null)
            {
                lock (lockObject)
                {
                    if (manager == null)
                    {
                        manager = new ParserChainManager();
                    }
                }
            }
            return manager;
        }
    }
}
