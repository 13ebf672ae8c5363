/*
 * Builds a type name without the generic arity suffix, appending the friendly names of the type
 * arguments recursively.
 */
using System;
using System.Linq;

namespace Code.Infrastructure.Generators
{
    public static class TypeExtensions
    {
        public static string GetFriendlyName(this Type type)
        {
            if (!type.IsGenericType)
                return type.Name;

            var arityIndex = type.Name.IndexOf('`');
            var name = arityIndex < 0 ? type.Name : type.Name.Substring(0, arityIndex);
            // For example, Dictionary<string, List<int>> becomes "Dictionary" + "String" +
            // "ListInt32", giving DictionaryStringListInt32. Non-generic arguments return early
            // with their plain Name.
            return name + string.Concat(type.GetGenericArguments().Select(GetFriendlyName));
        }
    }
}
