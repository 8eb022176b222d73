// Stand-in for the Monosyne engine's DI attribute: marks the constructor the engine's injector uses.
using System;

namespace Monosyne.Di.Attributes
{
    [AttributeUsage(AttributeTargets.Constructor)]
    public class InjectionConstructorAttribute : Attribute
    {
    }
}
