/*
 * Type comparison helpers that match a type against an event type by identity or by class
 * inheritance.
 */
using System;
using System.Reflection;

namespace EventBus.Extensions
{
    internal static class TypeExtensions
    {
        public static bool IsEqualOrChildTypeOf(this Type typeToCheck, Type eventType)
        {
            if(typeToCheck.IsEqual(eventType)) return true;

            // Walks the base-class chain and stops before object, so object matches only by
            // identity and interfaces never match. For example, with C deriving from B and B from
            // A, checking C against A tests B, then A, and returns true.
            for(Type type = typeToCheck;
                type.GetTypeInfo().BaseType != null && type.GetTypeInfo().BaseType != typeof(object);
                type = type.GetTypeInfo().BaseType)
            {
                Type baseType = type.GetTypeInfo().BaseType;
                if (baseType != null && baseType.IsEqual(eventType)) return true;
            }
            return false;
        }

        public static bool IsEqual(this Type typeToCheck, Type eventType)
        {
            return typeToCheck == eventType;
        }
    }
}
