/*
 * Immutable description of how an incoming event maps to commands. It holds the topic and event
 * name that trigger it, the command types to run, and error handler types keyed by error type. It
 * also records whether the commands run in parallel and the event name used for the reply. Each
 * fluent method returns a new binding with one change and leaves the original untouched.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace EventBus.Extensions.Commands
{
    public class CommandBinding
    {
        public readonly string EventName;
        public readonly string Topic;
        public readonly IEnumerable<Type> CommandTypes;
        public readonly IReadOnlyDictionary<Type, Type> ErrorHandlers;
        public readonly bool InParallel;
        public readonly string ResponseEvent;
        
        /// <summary>
        /// Single-command form with no error handlers and sequential execution.
        /// </summary>
        public CommandBinding(string topic, string eventName, Type commandType, string response)
        {
            EventName = eventName;
            Topic = topic;
            ResponseEvent = response;
            CommandTypes = new List<Type> {commandType};
            ErrorHandlers = new ReadOnlyDictionary<Type, Type>(new Dictionary<Type, Type>());
            InParallel = false;
        }

        public CommandBinding(string topic, string eventName, IEnumerable<Type> commandTypes,
                              IReadOnlyDictionary<Type, Type> errorHandlers, string response, bool inParallel)
        {
            EventName = eventName;
            Topic = topic;
            ResponseEvent = response;
            CommandTypes = commandTypes;
            ErrorHandlers = errorHandlers;
            InParallel = inParallel;
        }

        public CommandBinding AddCommand<TType>()
        {
            // Copies the existing command types before appending, so this binding's list stays as
            // it was; the same type may be added more than once.
            List<Type> list = new List<Type>(CommandTypes) {typeof(TType)};
            return new CommandBinding(Topic, EventName, list, ErrorHandlers, ResponseEvent, InParallel);
        }

        public CommandBinding AddErrorHandler<TErrorType,TType>()
        {
            // Copies the handlers into a new dictionary; Add throws ArgumentException if
            // TErrorType already has a handler.
            Dictionary<Type, Type> handlers = ErrorHandlers.ToDictionary(k=>k.Key, v=>v.Value);
            
            handlers.Add(typeof(TErrorType), typeof(TType));
            
            return new CommandBinding(Topic, EventName, CommandTypes, handlers, ResponseEvent, InParallel);
        }

        public CommandBinding AsParallel()
        {
            // Only the parallel flag changes; the command and handler collections are shared with
            // this binding, as they are in AsSequence.
            return new CommandBinding(Topic, EventName,CommandTypes, ErrorHandlers, ResponseEvent, true);
        }
        
        public CommandBinding AsSequence()
        {
            return new CommandBinding(Topic, EventName,CommandTypes, ErrorHandlers, ResponseEvent, false);
        }
    }
}
