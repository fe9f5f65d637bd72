using System;
using System.Linq.Expressions;

namespace Norlebex.MobileApps.Core
{
    /// <summary>
    ///     Provides methods to obtain the name of a given member.
    /// </summary>
    public static class MemberName
    {
        /// <summary>
        ///     Gets the name of the member identified by the given expression.
        /// </summary>
        /// <param name="expression">The expression identifying the member.</param>
        /// <returns>The member name</returns>
        /// <exception cref="ArgumentNullException">
        ///	    <paramref name="expression" /> is <see langword="null" />.
        ///	</exception>
        /// <exception cref="NotSupportedException">The lambda expression is not supported.</exception>
        /// <example>
        ///	    This example shows how to obtain the name of a method.
        ///	    <code>
        ///	        // retrieves the name of the Main method
        ///	        string name = MemberName.Get(() => Program.Main());
        ///	    </code>
        /// </example>
        public static string Get(Expression<Action> expression)
        {
            Guard.ArgumentNotNull(expression, "expression");
            // Only the body is inspected; lambda parameters are not allowed by Action, so the
            // member must be reached through a captured value or a static member.
            return Get(expression.Body);
        }

        /// <summary>
        ///     Gets the name of the member identified by the given expression.
        /// </summary>
        /// <param name="expression">The expression identifying the member.</param>
        /// <returns>The member name</returns>
        /// <exception cref="ArgumentNullException">
        ///	    <paramref name="expression" /> is <see langword="null" />.
        ///	</exception>
        /// <exception cref="NotSupportedException">The lambda expression is not supported.</exception>
        /// <example>
        ///	    This example shows how to obtain the name of a property of an object.
        ///	    <code>
        ///	        string name = MemberName.Get(() => myObj.Prop);
        ///	    </code>
        ///	    This example shows how to obtain the name of a method of an object.
        ///	    <code>
        ///	        string name = MemberName.Get(() => myObj.MyMethod(1, 2));
        ///	    </code>
        ///	    This example shows how to obtain the name of a property of a type.
        ///	    <code>
        ///	        string name = MemberName.Get(() => Program.Name);
        ///	    </code>
        ///	    This example shows how to obtain the name of a method of a type.
        ///	    <code>
        ///	        string name = MemberName.Get(() => Program.Main());
        ///	    </code>
        /// </example>
        public static string Get(Expression<Func<object>> expression)
        {
            Guard.ArgumentNotNull(expression, "expression");
            // Value-type members are wrapped by the compiler in a Convert node to fit
            // Func<object>, which is handled below by unwrapping the UnaryExpression.
            return Get(expression.Body);
        }

        /// <summary>
        /// Accepts a member access or a method call, either of them directly or under one unary
        /// node; the outermost member gives the name, so () =&gt; a.B.C yields "C".
        /// </summary>
        private static string Get(Expression expression)
        {
            string name = null;
            var memberExpression = expression as MemberExpression;
            var methodCallExpression = expression as MethodCallExpression;
            var unaryExpression = expression as UnaryExpression;
            // Only one level of unary wrapping is removed, so an expression that is wrapped twice
            // is not supported.
            if (unaryExpression != null)
            {
                memberExpression = unaryExpression.Operand as MemberExpression;
                methodCallExpression = unaryExpression.Operand as MethodCallExpression;
            }

            name = memberExpression != null ? memberExpression.Member.Name : name;
            // When the body is a method call, its method name wins; the two checks never both
            // match because an expression has exactly one node type.
            name = methodCallExpression != null ? methodCallExpression.Method.Name : name;

            // Anything else, such as a constant, a binary expression or a lambda body, leaves the
            // name null.
            if (name == null)
            {
                throw new NotSupportedException("Expression not supported.");
            }

            return name;
        }
    }
}
