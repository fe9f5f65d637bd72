using System;
using System.Linq.Expressions;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// Name of the property an expression such as (T t) => t.Property reads.
    /// </summary>
    public static class PropertyNameHelper
    {
        public static string GetPropertyName<T, TProperty>(Expression<Func<T, TProperty>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
