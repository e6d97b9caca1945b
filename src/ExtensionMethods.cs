/*
 * Small reflection and LINQ helpers: reading an assembly's simple name, filtering custom
 * attributes by type, running an action over a sequence, and extracting the member from a lambda
 * such as x => x.Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace AppService
{
    public static class ExtensionMethods
    {
        public static string GetAssemblyName(this Assembly assembly)
        {
            return assembly.FullName.Remove(assembly.FullName.IndexOf(",", StringComparison.Ordinal));
        }

        public static IEnumerable<T> GetAttributes<T>(this MemberInfo member, bool inherit)
        {
            return Attribute.GetCustomAttributes(member, inherit).OfType<T>();
        }
    
        public static void Apply<T>(this IEnumerable<T> enumerable, System.Action<T> action)
        {
            foreach (T obj in enumerable)
            {
                action(obj);
            }
        }

        public static MemberInfo GetMemberInfo(this Expression expression)
        {
            var lambda = (LambdaExpression)expression;

            MemberExpression memberExpression;
            // A lambda typed to return object wraps a value-type member in a Convert node, e.g. x
            // => x.Count. Anything other than a lambda over a member access throws
            // InvalidCastException.
            if (lambda.Body is UnaryExpression unaryExpression)
            {
                memberExpression = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                memberExpression = (MemberExpression)lambda.Body;
            }

            return memberExpression.Member;
        }
    }
}
