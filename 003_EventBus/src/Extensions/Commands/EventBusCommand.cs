/*
 * Base for a command that takes a typed parameter. The public Execute casts the object payload to
 * TParam and awaits the subclass's ProcessCommand. When RaiseEventOnComplete is set, it then
 * publishes Result wrapped with the command's Id to the reply topic and event, so the waiting
 * caller can match the reply by id.
 */
using System.Threading.Tasks;

namespace EventBus.Extensions.Commands
{
    public abstract class EventBusCommand<TParam> : IEventBusCommand
    {
        private readonly ResponseWithTopic _responseWithTopic;
        private readonly IEventBusService _busService;

        protected abstract Task ProcessCommand(TParam param);

        protected EventBusCommand(ResponseWithTopic responseWithTopic,IEventBusService busService)
        {
            _responseWithTopic = responseWithTopic;
            _busService = busService;
        }

        private async Task Execute(TParam param)
        {
            // If ProcessCommand throws, the returned Task faults and no reply is published.
            await ProcessCommand(param);
            
            if (RaiseEventOnComplete)
            {
                _busService.Publish(_responseWithTopic.TopicResponseName, 
                                    _responseWithTopic.ResponseEventName, 
                                    new RemoteApi.GuidableObject<object>(Result, Id));
            }
        }

        public bool RaiseEventOnComplete { get; set; }
        
        public string Id { get; set; }
        
        public object Result { get; set; }
        
        public Task Execute(object payLoad)
        {
            // A non-null payload that is not a TParam makes this cast throw InvalidCastException
            // before ProcessCommand runs.
            return Execute((TParam)payLoad);
        }
    }
}
