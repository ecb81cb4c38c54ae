/*
 * Maps an EngineType to a revision-up engine, building a new engine on every call so callers never
 * share one.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine
{
    /// <summary>
    /// Creates the revision-up engine of a kind.
    /// </summary>
    public class EngineCreatorFactory
    {
        public IEngine GetEngine(EngineType engineType)
        {
            switch (engineType)
            {
                case EngineType.SVGEngine:
                    return new SVGEngine();
                default:
                    // Any value other than SVGEngine, such as an integer cast to the enum, ends
                    // here.
                    throw new ArgumentOutOfRangeException("engineType");
            }
        }
    }
}
