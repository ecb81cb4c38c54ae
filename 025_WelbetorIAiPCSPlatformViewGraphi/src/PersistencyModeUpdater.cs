using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Sets <see cref="PersistencyModeHolder.Mode"/> to File for as long as it lives, and gives
    /// back the mode it found when disposed.
    /// </summary>
    public sealed class PersistencyModeUpdater : IDisposable
    {
        private readonly PersistencyMode previousMode;

        public PersistencyModeUpdater()
        {
            previousMode = PersistencyModeHolder.Mode;
            PersistencyModeHolder.Mode = PersistencyMode.File;
        }

        public void Dispose()
        {
            PersistencyModeHolder.Mode = previousMode;
        }
    }
}
