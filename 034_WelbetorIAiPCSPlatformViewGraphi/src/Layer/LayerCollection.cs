using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer
{
    /// <summary>
    /// The drawing layers of a graphic, bottom first.
    /// </summary>
    public class LayerCollection : List<Layer>
    {
    }
}
