/*
 * Contract for building the command for a binding, given where its reply goes.
 */
namespace EventBus.Extensions.Commands
{
    public interface IEventBusCommandsFactory
    {
        IEventBusCommand Resolve(CommandBinding binding, ResponseWithTopic withTopic);
    }
}
