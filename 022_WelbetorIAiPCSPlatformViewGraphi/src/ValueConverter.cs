/*
 * Turns strings into values of built-in types (integers, floating point, decimal, bool, char,
 * string and DateTime), parsing with the invariant culture through a type-keyed table of converter
 * functions built once when the class is first used. Convert uses the table directly. SafeConvert
 * falls back to the WPF ValueSerializer for the property when the table has no entry or parsing
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Windows;
using System.ComponentModel;
using System.Globalization;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
	class ValueConverter
	{
		#region private core converter defines

		/// <summary>
		/// Filled by CreateConverters during type initialization, so it is ready before any static
		/// method runs; Dictionary.Add throws on a repeated type, which would make the class
		/// unusable.
		/// </summary>
		private static Dictionary<Type, ConverterDelegate> converters = CreateConverters();

		delegate object ConverterDelegate(string stringValue);
		#endregion

		/// <summary>
		/// Private constructor: all members are static.
		/// </summary>
		private ValueConverter()
		{ }

		#region private convertion methods
		private static Dictionary<Type, ConverterDelegate> CreateConverters()
		{
			Dictionary<Type, ConverterDelegate> converters = new Dictionary<Type, ConverterDelegate>();

			converters.Add(typeof(int), Converter_Int32);
			converters.Add(typeof(uint), Converter_UInt32);
			converters.Add(typeof(short), Converter_Short);
			converters.Add(typeof(ushort), Converter_UShort);
			converters.Add(typeof(long), Converter_Long);
			converters.Add(typeof(ulong), Converter_ULong);
			converters.Add(typeof(bool), Converter_Boolean);
			converters.Add(typeof(byte), Converter_Byte);
			converters.Add(typeof(decimal), Converter_Decimal);
			converters.Add(typeof(float), Converter_Float);
			converters.Add(typeof(double), Converter_Double);
			converters.Add(typeof(char), Converter_Char);
			converters.Add(typeof(string), Converter_String);
			converters.Add(typeof(sbyte), Converter_Sbyte);
			converters.Add(typeof(DateTime), Converter_DateTime);

			return converters;
		}

		/// <summary>
		/// Exact type match against the registered keys, so nullable and enum types report false.
		/// </summary>
		public static bool CanConvertfromString(Type type)
		{
			return converters.ContainsKey(type);
		}

		/// <summary>
		/// Any exception from Convert, whether KeyNotFoundException for an unregistered type,
		/// FormatException, or OverflowException (for example "300" for a byte), switches to the
		/// descriptor's ValueSerializer; exceptions from that fallback reach the caller.
		/// </summary>
		public static object SafeConvert(string stringValue, PropertyDescriptor descriptor)
		{
			object returnValue;

			try
			{
				returnValue = Convert(stringValue, descriptor.PropertyType);
			}
			catch (Exception)
			{
				ValueSerializer serializer = ValueSerializer.GetSerializerFor(descriptor);

				returnValue = serializer.ConvertFromString(stringValue, null);
			}

			return returnValue;
		}

		/// <summary>
		/// Throws KeyNotFoundException when the type is not registered; check CanConvertfromString
		/// first or use SafeConvert.
		/// </summary>
		public static object Convert(string stringValue, Type type)
		{
			return converters[type](stringValue);
		}

		/// <summary>
		/// System.Convert maps a null string to 0 here and in the other numeric converters instead
		/// of throwing.
		/// </summary>
		private static object Converter_Long(string stringValue)
		{
			return System.Convert.ToInt64(stringValue, CultureInfo.InvariantCulture);
		}

		private static object Converter_Int32(string stringValue)
		{
			return System.Convert.ToInt32(stringValue, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The invariant culture treats a comma as a group separator, so "1,5" yields 15, not 1.5.
		/// </summary>
		private static object Converter_Double(string stringValue)
		{
			return System.Convert.ToDouble(stringValue, CultureInfo.InvariantCulture);
		}

		private static object Converter_Short(string stringValue)
		{
			return System.Convert.ToInt16(stringValue, CultureInfo.InvariantCulture);
		}

		private static object Converter_Decimal(string stringValue)
		{
			return System.Convert.ToDecimal(stringValue, CultureInfo.InvariantCulture);
		}

		private static object Converter_Boolean(string stringValue)
		{
			// Accepts "True" or "False" in any letter case with surrounding white space; the
			// culture argument does not change this.
			return System.Convert.ToBoolean(stringValue, CultureInfo.InvariantCulture);
		}

		private static object Converter_UShort(string stringValue)
		{
			return System.Convert.ToUInt16(stringValue, CultureInfo.InvariantCulture);
		}

		private static object Converter_ULong(string stringValue)
		{
			return System.Convert.ToUInt64(stringValue, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns the input unchanged, including null.
		/// </summary>
		private static object Converter_String(string stringValue)
		{
			return stringValue;
		}

		private static object Converter_Byte(string stringValue)
		{
			return System.Convert.ToByte(stringValue, CultureInfo.InvariantCulture);
		}

		private static object Converter_Float(string stringValue)
		{
			return System.Convert.ToSingle(stringValue, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Requires exactly one character; other lengths throw FormatException and null throws
		/// ArgumentNullException, either of which sends SafeConvert to its fallback.
		/// </summary>
		private static object Converter_Char(string stringValue)
		{
			return System.Convert.ToChar(stringValue);
		}

		private static object Converter_DateTime(string stringValue)
		{
			return System.Convert.ToDateTime(stringValue, CultureInfo.InvariantCulture);
		}

		private static object Converter_UInt32(string stringValue)
		{
			return System.Convert.ToUInt32(stringValue, CultureInfo.InvariantCulture);
		}

		private static object Converter_Sbyte(string stringValue)
		{
			return System.Convert.ToSByte(stringValue, CultureInfo.InvariantCulture);
		}
		#endregion
	}
}
