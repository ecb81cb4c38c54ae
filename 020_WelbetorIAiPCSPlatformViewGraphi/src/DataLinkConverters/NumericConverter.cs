using System;
using System.Globalization;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConverters
{
    /// <summary>
    /// Scales linearly between two numbers: from + (to - from) * position.
    /// </summary>
    public class NumericConverter : IBindingValueConverter
    {
        public object Convert(object from, object to, double position)
        {
            // Invariant culture: text such as "1.5" is read with a dot, whatever the thread's
            // culture.
            double start = System.Convert.ToDouble(from, CultureInfo.InvariantCulture);
            double end = System.Convert.ToDouble(to, CultureInfo.InvariantCulture);
            // Example: 10 to 20 at position 0.25 gives 12.5.
            return start + ((end - start) * position);
        }
    }
}
