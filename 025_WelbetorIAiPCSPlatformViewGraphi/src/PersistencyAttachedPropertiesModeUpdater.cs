using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Sets <see cref="PersistencyAttachedPropertiesModeHolder.Mode"/> to Save for as long as it
    /// lives, and gives back the mode it found when disposed.
    /// </summary>
    public sealed class PersistencyAttachedPropertiesModeUpdater : IDisposable
    {
        private readonly PersistencyAttachedPropertiesMode previousMode;

        public PersistencyAttachedPropertiesModeUpdater()
        {
            previousMode = PersistencyAttachedPropertiesModeHolder.Mode;
            PersistencyAttachedPropertiesModeHolder.Mode = PersistencyAttachedPropertiesMode.Save;
        }

        public void Dispose()
        {
            PersistencyAttachedPropertiesModeHolder.Mode = previousMode;
        }
    }
}
