/*
 * Contract for sending a typed request over the bus and awaiting a typed response.
 */
using System.Threading.Tasks;

namespace EventBus.Extensions.RemoteApi
{
    public interface IEventBusProxy<TResponse, in TParam> 
        where TResponse : class 
        where TParam : class
    {
        Task<TResponse> Execute(string topic, string requestEvent, TParam payload);
    }
}
