// Stand-in for the framework's SF.Common.Di.InjectAttribute: marks a class with the lifetime and contract it is registered
// under. The program's modules register these classes themselves (125/SlotoStore's SlotoStoreFeatureBootstrapper), so the
// mark only records them.
using System;

namespace SF.Common.Di
{
    [AttributeUsage(AttributeTargets.Class)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute(Lifetime lifetime, Type contract)
        {
            Lifetime = lifetime;
            Contract = contract;
        }

        public Lifetime Lifetime { get; }

        public Type Contract { get; }
    }
}
