using System.Reflection;

namespace GallaTor.Extensions
{
    internal static class TypeExtensions
    {
        /// <summary>
        /// Creates an instance through the constructor, public or not, that fits the arguments.
        /// </summary>
        public static object CreateInstance(this Type type, params object[] args)
        {
            ArgumentNullException.ThrowIfNull(type);
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }

        /// <summary>
        /// True when the type derives from the base type. An open generic base such as
        /// BasePublipostage&lt;&gt; matches each of its constructed forms.
        /// </summary>
        public static bool IsSubClassOfType(this Type type, Type baseType)
        {
            ArgumentNullException.ThrowIfNull(type);
            ArgumentNullException.ThrowIfNull(baseType);

            for (var parent = type.BaseType; parent is not null; parent = parent.BaseType)
            {
                var candidate = parent.IsGenericType && baseType.IsGenericTypeDefinition ? parent.GetGenericTypeDefinition() : parent;
                if (candidate == baseType)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
