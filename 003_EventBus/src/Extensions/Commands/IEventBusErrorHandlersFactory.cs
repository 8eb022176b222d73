/*
 * Contract for getting the error handler registered for an error type.
 */
using System;

namespace EventBus.Extensions.Commands
{
    public interface IEventBusErrorHandlersFactory
    {
        IEventBusErrorHandler Resolve(Type errorType);
    }
}
