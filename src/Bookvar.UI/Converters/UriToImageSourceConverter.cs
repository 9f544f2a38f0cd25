/*
 * Turns a bound value, treated as a web page address, into an image source that loads a page
 * thumbnail from a remote screenshot service; the conversion is one-way.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;

namespace Bookvar.UI.Converters
{
    public class UriToImageSourceConverter: IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            //value = Uri , link to web page
            string size = "M";
            string parameterAsString = parameter as string;
            // A string ConverterParameter replaces the default size "M"; any non-string parameter
            // is ignored.
            if (parameterAsString != null) { size = parameterAsString; }
            // The value is converted to text with the invariant culture and URL-escaped so that
            // characters such as & or ? in it cannot break the query string.
            return (new ImageSourceConverter()).ConvertFrom(String.Format(CultureInfo.InvariantCulture, "http://images.websnapr.com/?url={0}&size={1}", Uri.EscapeDataString(System.Convert.ToString(value, CultureInfo.InvariantCulture)), size));
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Only one-way bindings can use this converter.
            throw new NotSupportedException();
        }

        #endregion
    }
}
