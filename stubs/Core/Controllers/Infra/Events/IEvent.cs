// Stand-in for the framework's controller event marker (Core.Controllers.Infra.Events.IEvent).
namespace Core.Controllers.Infra.Events
{
    public interface IEvent
    {
    }
}
