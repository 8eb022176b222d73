/*
 * Marks a class, possibly more than once, with a required component type; because of Conditional,
 * these marks are kept only in compilations defining DEV_BUILD.
 */
using System;
using System.Diagnostics;

namespace BRITEVEX.Machines.Development
{
    [Conditional("DEV_BUILD")]
    [AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponentAttribute : Attribute
    {
        private readonly Type _type;
        public RequireComponentAttribute(Type type)
        {
            _type = type;
        }

        public Type Type => _type;
    }
}
