/*
 * Vetoes adds that would give the designer a second instance of a singleton class. Before each
 * add, it collects the types of the existing components that DesignerHelper marks as singleton.
 * Any incoming singleton of one of those types throws AbortedProcedureException, unless the Allow
 * switch for its visual or non-visual kind is set.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// Keeps a designer from holding a second instance of a component class marked
    /// <see cref="SingletonComponentAttribute"/>, unless the Allow switch for its kind is on.
    /// </summary>
    public class SingletonComponentService : ISingletonComponentService
    {
        private IDesignerSurface designer;
        private bool allowSingletonVisualComponentInstance;
        private bool allowSingletonNonVisualComponentInstance;

        #region IDesignerExtensionService Members

        /// <summary>
        /// Reassigning moves the ComponentAddingEx handler from the old designer to the new one,
        /// and assigning null detaches it.
        /// </summary>
        public IDesignerSurface Designer
        {
            get { return designer; }
            set
            {
                if (designer != null)
                {
                    designer.ComponentAddingEx -= designer_ComponentAddingEx;
                }
                designer = value;
                if (designer != null)
                {
                    designer.ComponentAddingEx += designer_ComponentAddingEx;
                }
            }
        }

        public Type ServiceType
        {
            get { return typeof(ISingletonComponentService); }
        }

        #endregion

        #region ISingletonComponentService Members

        public bool AllowSingletonVisualComponentInstance
        {
            get { return allowSingletonVisualComponentInstance; }
            set { allowSingletonVisualComponentInstance = value; }
        }

        public bool AllowSingletonNonVisualComponentInstance
        {
            get { return allowSingletonNonVisualComponentInstance; }
            set { allowSingletonNonVisualComponentInstance = value; }
        }

        #endregion

        /// <summary>
        /// Aborts the adding when a singleton class would have two instances in the designer.
        /// </summary>
        private void designer_ComponentAddingEx(object sender, ComponentEventArgsEx args)
        {
            // Types are compared exactly, so a subclass of a singleton class counts as a different
            // type.
            List<Type> singletonTypes = new List<Type>();
            IEnumerator<UIElement> existing = designer.Components;
            while (existing.MoveNext())
            {
                if (DesignerHelper.IsSingleton(existing.Current))
                {
                    singletonTypes.Add(existing.Current.GetType());
                }
            }

            // The first offending component throws, and the checks stop there.
            foreach (UIElement component in args.Components)
            {
                if (!DesignerHelper.IsSingleton(component))
                {
                    continue;
                }

                Type type = component.GetType();
                if (singletonTypes.Contains(type))
                {
                    if (DesignerHelper.IsNonVisual(component))
                    {
                        if (!allowSingletonNonVisualComponentInstance)
                        {
                            throw new AbortedProcedureException(Resource.Common.ExceptionMessage_SingletonNonVisualInstantiation);
                        }
                    }
                    else if (!allowSingletonVisualComponentInstance)
                    {
                        throw new AbortedProcedureException(Resource.Common.ExceptionMessage_SingletonVisualInstantiation);
                    }
                }
                // Each incoming singleton type is recorded, so two instances of one class in the
                // same batch are caught too; an allowed duplicate just adds the type again.
                singletonTypes.Add(type);
            }
        }
    }
}
