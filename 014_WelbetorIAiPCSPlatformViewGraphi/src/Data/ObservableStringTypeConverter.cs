/*
 * Lets a list of strings be written as one comma-separated text, for example in markup, and read
 * back into a list. ConvertFrom splits on every comma, with no trimming and no escaping. ConvertTo
 * joins with the same comma, so a list whose items hold no commas round-trips unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Converts a list of strings (ObservableCollection of string) to and from one text with the
    /// items separated by commas, e.g. "Low,Mid,High".
    /// </summary>
    public class ObservableStringTypeConverter : TypeConverter
    {
        private const char Separator = ',';

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            // Null or non-string input goes to the base converter, which throws for sources it
            // cannot handle.
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            ObservableCollection<string> result = new ObservableCollection<string>();
            // Empty text gives an empty list rather than one empty item. Other text keeps its
            // empty items and spaces: "a,,b" gives three items, and " Mid" keeps its leading
            // space.
            if (text.Length > 0)
            {
                foreach (string item in text.Split(Separator))
                {
                    result.Add(item);
                }
            }

            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            ObservableCollection<string> collection = value as ObservableCollection<string>;
            // Only an ObservableCollection of string is joined here; an empty one gives "", which
            // ConvertFrom reads back as an empty list.
            if (destinationType == typeof(string) && collection != null)
            {
                return string.Join(Separator.ToString(), collection);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
