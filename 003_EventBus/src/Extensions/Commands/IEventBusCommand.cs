/*
 * Contract for a runnable command that carries an id, a result, and a flag to publish that result
 * once it finishes.
 */
using System.Threading.Tasks;

namespace EventBus.Extensions.Commands
{
    public interface IEventBusCommand
    {
        bool RaiseEventOnComplete { get; set; }
        
        string Id { get; set; }
        
        object Result { get; set; }
        
        Task Execute(object payLoad);
    }
}
