/*
 * Turns a file name string into its shell icon, usable both as a TypeConverter and as a one-way
 * binding converter. Convert hands the value to ConvertFrom, which calls FileUtility.GetFileIcon.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using Bookvar.Common;

namespace Bookvar.UI.Converters
{
    /// <summary>
    /// Turns a file name into the file's shell icon.
    /// </summary>
    public class FileNameToImageSourceConverter : TypeConverter, IValueConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The value is cast to string, so a value of any other type throws
            // InvalidCastException. CanConvertFrom accordingly reports only string as a source
            // type.
            return FileUtility.GetFileIcon((string)value);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertFrom(null, culture, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
