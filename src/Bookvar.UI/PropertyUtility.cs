using System;
using System.Linq.Expressions;

namespace Bookvar.UI
{
    public static class PropertyUtility
    {
        /// <summary>
        /// Returns the name of the property the expression reads, as in GetName(() => Topic.Name).
        /// </summary>
        public static string GetName<T>(Expression<Func<T>> propertyExpression)
        {
            return ((MemberExpression)propertyExpression.Body).Member.Name;
        }
    }
}
