/*
 * Connects bus events to command execution for every binding a subclass lists. For each binding,
 * BindAll subscribes to the binding's topic and event name. On each incoming wrapped payload it
 * asks the factory carried inside that payload for a command, copies the wrapper's id onto the
 * command so the reply can be matched, and runs the command with the inner payload. Every
 * subscription token is kept so Dispose can cancel them all. Calling BindAll a second time
 * subscribes every binding again.
 */
using System;
using System.Collections.Generic;

namespace EventBus.Extensions.Commands
{
    public abstract class BaseCommandBinder : IEventBusCommandsBinder
    {
        public abstract IEnumerable<CommandBinding> Bindings { get; }

        private readonly IEventBusSubscriber _subscriber;
        private readonly List<IDisposable> _subcriptions = new List<IDisposable>();

        protected BaseCommandBinder(IEventBusSubscriber subscriber)
        {
            _subscriber = subscriber;
        }
        
        public void Dispose()
        {
            foreach (IDisposable subscription in _subcriptions)
            {
                subscription.Dispose();
            }
        }

        public virtual void BindAll()
        {
            foreach (CommandBinding bind in Bindings)
            {
                CommandBinding binding = bind;
                // Replies for this binding go to its own topic under its ResponseEvent name.
                ResponseWithTopic responseInfo = new ResponseWithTopic(bind.Topic, bind.ResponseEvent);
                
                IDisposable token = _subscriber.Subscribe<RemoteApi.GuidableObject<RemoteApi.PayloadWithFactory>>(bind.Topic, bind.EventName, wrapper =>
                {
                    IEventBusCommand command = wrapper.Payload.Factory.Resolve(binding, responseInfo);
                    command.Id = wrapper.Id;
                    command.Execute(wrapper.Payload.PayLoad);
                });
                
                _subcriptions.Add(token);
            }
        }
    }
}
