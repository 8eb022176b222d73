// Stand-in for the Monosyne engine's modularity attribute: the modules a module needs started before it.
using System;

namespace Monosyne.Modularity.Attributes
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class DependsOnAttribute : Attribute
    {
        public DependsOnAttribute(params Type[] dependencies)
        {
            Dependencies = dependencies;
        }

        public Type[] Dependencies { get; }
    }
}
