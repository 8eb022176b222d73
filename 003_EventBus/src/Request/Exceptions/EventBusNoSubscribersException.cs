/*
 * Raised by PublishRequest when no subscription has the request's event name.
 */
using System;

namespace EventBus.Request.Exceptions
{
    public class EventBusNoSubscribersException : InvalidOperationException
    {
        public EventBusNoSubscribersException() : base("There is no subscriber on eventbus publish request.")
        {
        }
    }
}
