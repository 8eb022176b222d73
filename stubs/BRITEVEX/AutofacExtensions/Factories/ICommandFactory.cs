// Stand-in for the framework's command factory contract (BRITEVEX.AutofacExtensions.Factories.ICommandFactory):
// gives a command by its type, from the lifetime scope it resolves in.
namespace BRITEVEX.AutofacExtensions.Factories
{
    public interface ICommandFactory
    {
        T Get<T>();

        /// <summary>From now on commands are resolved in the scope given (a machine's own); the factory itself is returned.</summary>
        ICommandFactory WithScope(global::Autofac.ILifetimeScope scope);
    }
}
