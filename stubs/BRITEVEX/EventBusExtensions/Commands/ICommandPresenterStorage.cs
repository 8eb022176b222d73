// Stand-in for the event-bus extensions' presenter storage (BRITEVEX.EventBusExtensions.Commands): holds the feature a
// bus command opened while it runs, so the command can tell whether one is already open.
namespace BRITEVEX.EventBusExtensions.Commands
{
    public interface ICommandPresenterStorage<T>
    {
        T Feature { get; set; }
    }
}
