// Stand-in for the framework's command factory contract (BRITEVEX.AutofacExtensions.Factories.ICommandFactory):
// gives a command by its type.
namespace BRITEVEX.AutofacExtensions.Factories
{
    public interface ICommandFactory
    {
        T Get<T>();
    }
}
