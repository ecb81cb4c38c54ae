/*
 * Tracks the background image element on a designer surface's root canvas and raises
 * BackgroundChanged whenever that element is found or replaced. Designer must be set first, since
 * the other members work through designer.RootCanvas. InitializeBackgroundService picks up a
 * background already on the canvas, while the BackgroundScreen setter adds or removes one.
 * IsBackgroundScreenLoaded reports the flag that both of them maintain.
 */
using System;
using System.Collections;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    internal class BackgroundService : IBackgroundService
    {
        public event BackgroundScreenChangedEventHandler BackgroundChanged;

        private IDesignerSurface designer;
        private FrameworkElement backgroundScreen;
        private bool isBackgroundScreenLoaded;

        public BackgroundService()
        {
            backgroundScreen = null;
            isBackgroundScreenLoaded = false;
        }

        #region IDesignerExtensionService member

        public IDesignerSurface Designer
        {
            get { return designer; }
            set
            {
                // Designer may be assigned once; any later assignment throws, even with the same
                // value or null.
                if (null != designer)
                {
                    throw new InvalidOperationException("DesignerSurface object exists already.");
                }
                designer = value;
            }
        }

        public Type ServiceType
        {
            get { return typeof(IBackgroundService); }
        }

        #endregion

        #region IBackgroundService Member

        protected virtual void OnChanged(DesignerEventArgs e)
        {
            if (null != BackgroundChanged)
            {
                BackgroundChanged(this, e);
            }
        }

        /// <summary>
        /// Adopts the first BackgroundImageContainer among the canvas children and raises the
        /// event. If none is present, nothing changes and no event fires.
        /// </summary>
        public void InitializeBackgroundService()
        {
            IEnumerator enumerator = designer.RootCanvas.Children.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current is BackgroundImageContainer)
                {
                    backgroundScreen = (BackgroundImageContainer)enumerator.Current;
                    isBackgroundScreenLoaded = true;
                    OnChanged(new DesignerEventArgs(designer));
                    return;
                }
            }
        }

        public FrameworkElement BackgroundScreen
        {
            get { return backgroundScreen; }
            set
            {
                // Null removes the current screen from the canvas and clears the loaded flag.
                if (null == value)
                {
                    designer.RootCanvas.Children.Remove(backgroundScreen);
                    backgroundScreen = value;
                    isBackgroundScreenLoaded = false;
                }
                else
                {
                    backgroundScreen = value;
                    // The flag is set only when the element is added here, so an element already
                    // on the canvas leaves the flag as it was. The event fires in every case.
                    if (!designer.RootCanvas.Children.Contains(backgroundScreen))
                    {
                        designer.RootCanvas.Children.Add(backgroundScreen);
                        isBackgroundScreenLoaded = true;
                    }
                }
                OnChanged(new DesignerEventArgs(designer));
            }
        }

        public bool IsBackgroundScreenLoaded
        {
            get { return isBackgroundScreenLoaded; }
        }

        #endregion
    }
}
