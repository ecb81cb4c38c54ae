using System;
using System.IO;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// The InnerGraph component validate helper class.
    /// </summary>
    public static class ValidateHelper
    {

        /// <summary>
        /// Validates a double value is valid within a range.
        /// </summary>
        /// <param name="value">Value for validation.</param>
        /// <param name="minimum">Minimum value of range.</param>
        /// <param name="maximum">Maximum value of range.</param>
        /// <param name="allowNaN">Allow value to be NaN.</param>
        /// <returns>True if value is within range.</returns>
        public static bool IsValidRange(double value, double minimum, double maximum, bool allowNaN)
        {
            // The range is inclusive at both ends, so with a minimum of 0 and a maximum of 100,
            // both 0 and 100 pass and 100.5 fails.
            bool result = false;

            if (!double.IsNaN(value))
            {
                // Positive or negative infinity is not NaN, so it reaches this comparison and
                // fails unless the bounds are themselves infinite.
                result = (value >= minimum) && (value <= maximum);
            }
            else
            {
                result = allowNaN;
            }

            return result;
        }

        /// <summary>
        /// Validates a double value is valid within a range.
        /// </summary>
        /// <param name="value">Value for validation.</param>
        /// <param name="minimum">Minimum value of range.</param>
        /// <param name="maximum">Maximum value of range.</param>
        /// <returns>True if value is within range.</returns>
        public static bool IsValidRange(double value, double minimum, double maximum)
        {
            return IsValidRange(value, minimum, maximum, false);
        }

        /// <summary>
        /// Validates a string length against a maximum.
        /// </summary>
        /// <param name="value">String to check.</param>
        /// <param name="maxLen">Maximum allowable string size.</param>
        /// <returns>True if string length is less or equal to max length.</returns>
        public static bool IsValidStringLength(string value, int maxLen)
        {
            bool result = true;

            // A null string is treated like an empty one and passes; with maxLen 5, "abcde" passes
            // and "abcdef" fails.
            if (!string.IsNullOrEmpty(value))
            {
                result = value.Length <= maxLen;
            }

            return result;
        }

        /// <summary>
        /// Validates an Enum value is valid for the specified Enum type.
        /// </summary>
        /// <param name="value">Enum value to validate.</param>
        /// <param name="enumType">Enum type to convert against.</param>
        /// <returns>True if valid, otherwise false.</returns>
        public static bool IsValidEnumValue(Enum value, Type enumType)
        {
            // The converter decides validity, so undefined numeric values cast to the enum type
            // are rejected, as long as the type's converter checks defined names.
            return TypeDescriptor.GetConverter(enumType).IsValid(value);
        }

        /// <summary>
        /// Validate a local file path for IsFrozen property of BitmapImage.
        /// </summary>
        /// <param name="path">File path absolute or relative</param>
        /// <returns>true if valid, otherwise false.</returns>
        public static bool IsLocalFileFound(Uri path)
        {
            bool found = false;
            try
            {
                FileInfo file = null;
                // A relative Uri has no LocalPath, so its text is used directly and resolved
                // against the process working directory.
                if (path.IsAbsoluteUri)
                {
                    file = new FileInfo(path.LocalPath);
                }
                else
                {
                    file = new FileInfo(path.ToString());
                }

                found = file.Exists;
            }
            catch (ArgumentException)
            {
                found = false;
            }

            return found;
        }

        /// <summary>
        /// Validate image size limitation for BitmapImage uri.
        /// </summary>
        /// <param name="imageUri">Uri for BitmapImage.</param>
        /// <param name="fileSizeLimit">File size limitation.</param>
        /// <returns>true if valid, otherwise false.</returns>
        public static bool IsValidImageGraphicsFileSize(Uri imageUri, double fileSizeLimit)
        {
            bool valid = false;

            // Nothing here checks that the file exists; a missing file makes the Length read throw
            // FileNotFoundException, so call IsLocalFileFound first.
            FileInfo imageFile = null;
            if (imageUri.IsAbsoluteUri)
            {
                imageFile = new FileInfo(imageUri.LocalPath);
            }
            else
            {
                imageFile = new FileInfo(imageUri.ToString());
            }

            // The limit is in bytes and inclusive, so a 1024-byte file passes a limit of 1024.
            if (imageFile.Length <= fileSizeLimit)
            {
                valid = true;
            }

            return valid;
        }

        /// <summary>
        /// Validate image type limitation for BitmapImage uri.
        /// </summary>
        /// <param name="imageUri">Uri for BitmapImage.</param>
        /// <returns>true if valid, otherwise false.</returns>
        public static bool IsValidImageGraphicsFileType(Uri imageUri)
        {
            bool valid = true;
            try
            {
                // Only NotSupportedException counts as an invalid type; conversion can touch the
                // file or network, and other failures propagate.
                TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(ImageSource));
                // The converted image is discarded, because only the success or failure of the
                // conversion matters here.
                typeConverter.ConvertFrom(imageUri);
            }
            catch (NotSupportedException)
            {
                valid = false;
            }

            return valid;
        }
    }
}
