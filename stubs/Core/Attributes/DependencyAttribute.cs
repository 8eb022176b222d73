// Stand-in for the framework's Core.Attributes.DependencyAttribute: marks a class as a dependency that the container
// builds; the parts' modules register each marked class themselves, so the mark carries nothing further.
using System;

namespace Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DependencyAttribute : Attribute
    {
    }
}
