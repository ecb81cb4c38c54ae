/*
 * Keeps the window-link command sources attached to a canvas in step with edits made on the
 * property page. The constructor hooks the replace events of the function link control and the
 * undo/redo events of the designer. It makes sure the canvas has a collection attached and caches
 * it. GetCurrentSelectedWindowLink hands out a detached, editable copy of the link for one
 * position. SaveWindowLink and DeleteWindowLink never change the cached collection in place: they
 * clone it, change the clone, write it back to the canvas and re-read the cache. Static flags,
 * shared by every instance, block saving while a save, delete, replace or undo/redo is running,
 * and calls made after Dispose throw ObjectDisposedException.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Pages
{
    internal class WindowLinkFunctionController : IDisposable
    {
        /// <summary>
        /// Cached copy of the canvas's attached collection. All lookups read from it, and
        /// UpdateWindowLinks refreshes it after every write-back, because the write-back puts a new
        /// object in place.
        /// </summary>
        GraphicFileCommandSourceCollection collection = null;
        FunctionLinkControl functionLinkControl;
        Canvas canvas;
        IDesignerSurface designer;
        /// <summary>
        /// These flags are static, so one controller's save, delete, replace or undo/redo blocks
        /// saving in every controller for as long as it runs.
        /// </summary>
        static bool saving = false;
        static bool deleting = false;
        static bool undoredoExecuting;
        static bool replacing = false;
        private bool disposed = false;

        /// <summary>
        /// Precondition: the canvas must already carry a FunctionLinkControl and have a designer
        /// registered, because both are dereferenced at once and a missing one throws
        /// NullReferenceException here.
        /// </summary>
        public WindowLinkFunctionController(Canvas canvas)
        {
            this.canvas = canvas;
            this.functionLinkControl = FunctionLinkControl.GetFunctionLink(canvas) as FunctionLinkControl;
            this.functionLinkControl.ReplaceStarted += new EventHandler(OnReplaceStarted);
            this.functionLinkControl.ReplaceEnded += new EventHandler(OnReplaceEnded);
            this.designer = DesignerManager.Instance.GetDesigner(canvas);
            this.designer.CommandInvoker.UndoRedoStarted += new UndoRedoEventHandler(OnUndoRedoStarted);
            this.designer.CommandInvoker.UndoRedoFinished += new UndoRedoEventHandler(OnUndoRedoFinished);
            this.AttachWindowLinks();
        }

        // reads the window link from source
        // saves the window link to local collection
        private void AttachWindowLinks()
        {
            // An empty collection is attached when none exists, so later lookups and foreach loops
            // never run over null.
            if (GraphicFileCommandSourceCollection.GetSource(this.canvas) == null)
            {
                GraphicFileCommandSourceCollection.SetSource(this.canvas, new GraphicFileCommandSourceCollection());
            }

            this.UpdateWindowLinks();
        }

        public void UpdateWindowLinks()
        {
            // The attached property is read again instead of reusing the field, because
            // UpdateAttachedCollection replaces the whole collection object.
            this.CheckDisposedState();
            this.collection = GraphicFileCommandSourceCollection.GetSource(this.canvas);
        }

        private void OnReplaceStarted(object sender, EventArgs e)
        {
            replacing = true;
        }

        private void OnReplaceEnded(object sender, EventArgs e)
        {
            replacing = false;
        }

        private void OnUndoRedoStarted(object sender, EventArgs args)
        {
            undoredoExecuting = true;
        }

        private void OnUndoRedoFinished(object sender, EventArgs args)
        {
            undoredoExecuting = false;
        }

        /// <summary>
        /// Returns a copy, so edits on the page do not touch the stored source until SaveWindowLink
        /// runs. For example, if position 3 has no entry, a fresh source with Position 3 is
        /// returned.
        /// </summary>
        public GraphicFileCommandSource GetCurrentSelectedWindowLink(int position)
        {
            this.CheckDisposedState();
            GraphicFileCommandSource source = this.GetSelectedWindowLink(collection, position);
            GraphicFileCommandSource newSource = null;

            if (source == null)
            {
                newSource = new GraphicFileCommandSource();
            }
            else
            {
                newSource = this.CloneSource(source);
            }

            newSource.Position = position;

            GraphicFileCommandSource.SetDesignerSurface(newSource, this.designer);
            FunctionLinkControl.SetFunctionLink(newSource, this.functionLinkControl);
            // This fills in default command information for inner command sources that have no
            // parameter yet.
            this.SaveDefaultCommandSource(newSource, this.functionLinkControl);
            DesignerProperties.SetIsInDesignMode(newSource, true);

            return newSource;
        }

        /// <summary>
        /// The first source whose Position matches wins, and the method returns null when none
        /// matches.
        /// </summary>
        private GraphicFileCommandSource GetSelectedWindowLink(GraphicFileCommandSourceCollection collection, int position)
        {
            GraphicFileCommandSource source = null;

            foreach (GraphicFileCommandSource eachSource in collection)
            {
                if (eachSource.Position == position)
                {
                    source = eachSource;
                    break;
                }
            }
            return source;
        }

        /// <summary>
        /// This makes a deep copy by saving the object to XAML and loading it back. The result is
        /// null if the loaded object is not a GraphicFileCommandSource.
        /// </summary>
        private GraphicFileCommandSource CloneSource(GraphicFileCommandSource source)
        {
            string xaml = XamlWriter.Save(source);

            StringReader stringReader = new StringReader(xaml);
            XmlReader xmlReader = XmlReader.Create(stringReader);
            return XamlReader.Load(xmlReader) as GraphicFileCommandSource;
        }

        public void SaveWindowLink(GraphicFileCommandSource source)
        {
            this.CheckDisposedState();
            // While any guard is set, the write is skipped entirely, but the cache is still
            // refreshed at the end.
            if (!saving && !undoredoExecuting && !deleting && !replacing)
            {
                saving = true;
                GraphicFileCommandSource previousSource = GetSelectedWindowLink(collection, source.Position);

                // The write-back happens only when provider, function text or timing differ from
                // the stored link, so an unchanged edit leaves the canvas property untouched.
                bool isEqual = this.IsGraphicCommandSourceEqual(source, previousSource);
                if (isEqual == false)
                {
                    GraphicFileCommandSourceCollection newCollection = collection.Clone() as GraphicFileCommandSourceCollection;
                    // The lookup is repeated on the clone, so Remove targets the entry as the new
                    // collection holds it.
                    previousSource = GetSelectedWindowLink(newCollection, source.Position);
                    if (previousSource == null)
                    {
                        newCollection.Add(source);
                    }
                    else
                    {
                        // Remove and then Add keeps at most one link per position, and the
                        // replacement ends up last in the collection.
                        newCollection.Remove(previousSource);
                        newCollection.Add(source);
                    }

                    this.UpdateAttachedCollection(newCollection);
                    this.UpdateWindowLinks();
                }
                saving = false;
            }
            this.UpdateWindowLinks();
        }

        /// <summary>
        /// Nothing happens when no link exists at the position. Like a save, a delete works on a
        /// clone that is then written back.
        /// </summary>
        public void DeleteWindowLink(int position)
        {
            this.CheckDisposedState();
            if (!deleting)
            {
                deleting = true;
                GraphicFileCommandSource source = this.GetSelectedWindowLink(collection, position);

                if (source != null)
                {
                    GraphicFileCommandSourceCollection newCollection = collection.Clone() as GraphicFileCommandSourceCollection;
                    source = this.GetSelectedWindowLink(newCollection, position);
                    newCollection.Remove(source);
                    this.UpdateAttachedCollection(newCollection);
                    this.UpdateWindowLinks();
                }                
                deleting = false;
            }
        }

        /// <summary>
        /// The value is set through the TypeDescriptor property named
        /// "GraphicFileCommandSourceCollection.Source" instead of a direct SetValue. If that
        /// descriptor is read-only, the change is only logged and the canvas keeps its old
        /// collection.
        /// </summary>
        private void UpdateAttachedCollection(GraphicFileCommandSourceCollection newCollection)
        {
            PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(this.canvas);
            PropertyDescriptor descriptor = properties.Find("GraphicFileCommandSourceCollection.Source", false);
            if (!descriptor.IsReadOnly)
            {
                descriptor.SetValue(this.canvas, newCollection);
            }
            else
            {
                Logger.Instance.Trace("@" + "Cannot set value on GraphicFileCommandSourceCollection.Source, the property is readonly");
            }
        }

        /// <summary>
        /// Two nulls count as equal and exactly one null counts as unequal. Two
        /// FunctionLinkCommandParameters are compared by Provider and FunctionAndParameter, and two
        /// missing parameters count as equal. ExecuteTiming must match in every case. Example: same
        /// provider and function but Start against Exit gives false.
        /// </summary>
        private bool IsGraphicCommandSourceEqual(GraphicFileCommandSource source1, GraphicFileCommandSource source2)
        {
            bool isEqual = true;
            if (source1 != null && source2 != null)
            {
                FunctionLinkCommandParameter fc1 = source1.CommandParameter as FunctionLinkCommandParameter;
                FunctionLinkCommandParameter fc2 = source2.CommandParameter as FunctionLinkCommandParameter;
                if (fc1 != null && fc2 != null)
                {
                    isEqual = fc1.Provider == fc2.Provider && fc1.FunctionAndParameter == fc2.FunctionAndParameter;
                }
                else if (fc1 == null && fc2 == null)
                {
                    isEqual = true;
                }
                else
                {
                    isEqual = false;
                }
                if (isEqual) isEqual = source1.ExecuteTiming == source2.ExecuteTiming;
            }
            else if (source1 == null && source2 != null)
            {
                isEqual = false;
            }
            else if (source2 == null && source1 != null)
            {
                isEqual = false;
            }
            else
            {
                isEqual = true;
            }
            return isEqual;
        }

        /// <summary>
        /// Every command source found under source gets the function link control if it has none.
        /// Those without a CommandParameter, whose type lacks
        /// SuppressFunctionLinkPropertyPageAttribute, are saved with the default provider and an
        /// empty function.
        /// </summary>
        private void SaveDefaultCommandSource(object source, FunctionLinkControl functionLinkControl)
        {
            ICollection<ICommandSource> foundCommandSources = new List<ICommandSource>();
            this.GetCommandSources(source, functionLinkControl, foundCommandSources);
            foreach (ICommandSource eachSource in foundCommandSources)
            {
                DependencyObject obj = eachSource as DependencyObject;
                if (obj != null && FunctionLinkControl.GetFunctionLink(obj) == null)
                {
                    FunctionLinkControl.SetFunctionLink(obj, functionLinkControl);
                }
                if (eachSource.CommandParameter == null && !this.IsFoundSuppressFunctionLinkTab(eachSource))
                {
                    string defaultProvider = GetFunctionLinkDefaultProvider(functionLinkControl);

                    #region for the provider of UI
                    IFunctionDesignProvider providerUI = functionLinkControl.GetFunctionUI(defaultProvider);                    
                    #endregion

                    if (providerUI != null)
                    {                        
                        string previousFunction = providerUI.GetFunctionAndParameterString();
                      
                        // The provider UI's current text is blanked so the saved default carries
                        // no function. It is restored afterward so that UI shows what it showed
                        // before.
                        providerUI.SetFunctionAndParameterString(string.Empty);
                        Logger.Instance.Debug(string.Format("Saving default function link for {0} instance.", source.ToString()));
                        functionLinkControl.SaveCommandInformation(eachSource, defaultProvider);

                        providerUI.SetFunctionAndParameterString(previousFunction);
                    }
                }
            }
        }

        /// <summary>
        /// Command sources are collected directly. ICollection entries are walked item by item, and
        /// objects carrying a command source path attribute are searched again. All other entries
        /// are ignored.
        /// </summary>
        private void GetCommandSources(object source, FunctionLinkControl functionLinkControl, ICollection<ICommandSource> foundCommandSources)
        {
            ICollection collection = functionLinkControl.GetCommandSources(source);
            foreach (object entry in collection)
            {
                ICommandSource item = entry as ICommandSource;
                if (item != null)
                {
                    foundCommandSources.Add(item);
                }
                else
                {
                    if (entry is ICollection)
                    {
                        foreach (object nestedEntry in entry as ICollection)
                        {
                            this.GetCommandSources(nestedEntry, functionLinkControl, foundCommandSources);
                        }
                    }
                    else if (FunctionLinkHelper.GetCommandSourcePathAttribute(entry) != null)
                    {
                        this.GetCommandSources(entry, functionLinkControl, foundCommandSources);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the first provider marked IsDefault, else the first in the list. The result is
        /// empty when the list is null or empty. Example: A, B(default) gives B, while A and B with
        /// no default gives A.
        /// </summary>
        private string GetFunctionLinkDefaultProvider(FunctionLinkControl functionLinkControl)
        {
            string providerName = string.Empty;
            IList<Common.Provider> providers = functionLinkControl.GetProviders();

            if (providers != null)
            {
                foreach (Common.Provider provider in providers)
                {
                    if (provider.IsDefault)
                    {
                        providerName = provider.Name;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(providerName) && providers.Count > 0)
                {
                    providerName = providers[0].Name;
                }
            }
            Logger.Instance.Debug(string.Format("Default FunctionLink provider is {0}.", providerName));
            return providerName;
        }

        private bool IsFoundSuppressFunctionLinkTab(object component)
        {
            Type type = component.GetType();
            // With inherit set to false, only an attribute declared on the runtime type itself
            // counts.
            bool isFound = type.GetCustomAttributes(typeof(SuppressFunctionLinkPropertyPageAttribute), false).Length > 0;
            return isFound;
        }

        public void Dispose()
        {
            if (!this.disposed)
            {
                // Removing a newly created delegate works because delegates with the same target
                // and method compare equal.
                this.functionLinkControl.ReplaceStarted -= new EventHandler(OnReplaceStarted);
                this.functionLinkControl.ReplaceEnded -= new EventHandler(OnReplaceEnded);
                this.designer.CommandInvoker.UndoRedoStarted -= new UndoRedoEventHandler(OnUndoRedoStarted);
                this.designer.CommandInvoker.UndoRedoFinished -= new UndoRedoEventHandler(OnUndoRedoFinished);
                this.canvas = null;
                this.disposed = true;
                GC.SuppressFinalize(this);
            }
        }

        ~WindowLinkFunctionController()
        {
            this.Dispose();
        }

        /// <summary>
        /// Guards every public entry point once Dispose has run, including when Dispose was called
        /// from the finalizer.
        /// </summary>
        private void CheckDisposedState()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }
    }
}
