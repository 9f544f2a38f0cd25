/*
 * Immutable holder of one URI string, set once by the constructor and exposed read-only through
 * Uri for XAML data binding.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BookvarWpf
{
    class Picture
    {
        readonly string uri;

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used in xaml data binding")]
        public string Uri
        {
            get
            {
                return uri;
            }
        }

        public Picture(string uri)
        {
            this.uri = uri;
        }
    }
}
