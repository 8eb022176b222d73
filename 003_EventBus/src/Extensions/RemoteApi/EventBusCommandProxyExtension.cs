/*
 * Blocking forms of the commands proxy's Execute that wait with GetAwaiter().GetResult(), so a
 * failure surfaces as the original exception rather than an AggregateException.
 */
namespace EventBus.Extensions.RemoteApi
{
    public static class EventBusCommandProxyExtension
    {
        public static TResponse ExecuteSync<TResponse, TParam>(this EventBusCommandsProxy<TResponse, TParam> proxy, string topic, string request)
            where TResponse : class
            where TParam : class
        {
            // This form sends default(TParam), which is null because TParam is constrained to a
            // class.
            return proxy.Execute(topic, request, default(TParam)).GetAwaiter().GetResult();
        }
        
        public static TResponse ExecuteSync<TResponse, TParam>(this EventBusCommandsProxy<TResponse, TParam> proxy, string topic, string request, TParam payload)
            where TResponse : class
            where TParam : class
        {
            return proxy.Execute(topic, request, payload).GetAwaiter().GetResult();
        }
    }
}
