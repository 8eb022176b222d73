/*
 * Contract for a handler that runs asynchronously on an object payload.
 */
using System.Threading.Tasks;

namespace EventBus.Extensions.Commands
{
    public interface IEventBusErrorHandler
    {
        Task Execute(object payLoad);
    }
}
