// Stand-in for the framework's mark of a controller that hands its command factory to the commands it runs
// (BRITEVEX.AutofacExtensions.Factories.ICommandFactoryAware).
namespace BRITEVEX.AutofacExtensions.Factories
{
    public interface ICommandFactoryAware
    {
        ICommandFactory CommandFactory { get; }
    }
}
