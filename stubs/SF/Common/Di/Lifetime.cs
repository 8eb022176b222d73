// Stand-in for the framework's SF.Common.Di.Lifetime: the lifetime an [Inject] registration names.
namespace SF.Common.Di
{
    public enum Lifetime
    {
        InstancePerDependency,
        InstancePerLifetimeScope
    }
}
