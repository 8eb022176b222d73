/*
 * An interval action that stays unfinished until a named event on a given object fires; the event
 * is found and subscribed through reflection by name. The constructor subscribes a weak handler at
 * once. When the event fires the handler sets _skip, and the next Update returns true. The generic
 * form finishes only when the event's argument equals the expected value.
 */
using System;
using System.Reflection;
using Monosyne.Actions.Interval;
using Monosyne.Utils;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public class WaitForAction : AbstractIntervalAction
    {
        protected readonly string ActionName;
        protected readonly Object Sender;
        private bool _skip;

        public WaitForAction(Object sender, string actionName)
        {
            Sender = sender;
            ActionName = actionName;
            SubscribeForAction();
        }

        /// <summary>
        /// The handler comes from WeakEventHandler, with a callback that removes it from the sender
        /// under the same event name. Because it is cast to Action, the event's delegate type must
        /// be Action for the add to succeed.
        /// </summary>
        protected virtual MulticastDelegate CreateHandler()
        {
            return (Action)WeakEventHandler.Make<object, WaitForAction>(Sender, this, 
                act => act.StopWait(),
                (sender, e) => UnsubscribeFromAction(sender, ActionName, e));                        
        }

        protected void StopWait()
        {
            _skip = true;
        }

        protected MulticastDelegate SubscribeForAction()
        {
            // With a null sender or an empty name nothing is subscribed, so the action never
            // completes on its own.
            if (Sender == null || string.IsNullOrEmpty(ActionName))
            {
                return null;
            }

            var handler = CreateHandler();
            // An unknown name gives a null event info; the resulting exception is caught like any
            // failed add, and null is returned.
            var eventInfo = Sender.GetType().GetRuntimeEvent(ActionName);
            try
            {
                eventInfo.AddMethod.Invoke(Sender, new object[] { handler });
            }
            catch
            {
                handler = null;
            }
            return handler;
        }

        /// <summary>
        /// Static so the weak handler's unsubscribe callback can call it with just the sender, name
        /// and delegate; null handlers and failures are ignored.
        /// </summary>
        protected static void UnsubscribeFromAction(object obj, string actionName, MulticastDelegate action)
        {
            if (action == null)
            {
                return;
            }
            var eventInfo = obj.GetType().GetRuntimeEvent(actionName);
            try
            {
                eventInfo.RemoveMethod.Invoke(obj, new object[] { action });
            }
            catch
            {
            }
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            return _skip;
        }
    }

    public class WaitForAction<T> : WaitForAction where T : IEquatable<T>
    {
        private readonly T _param;

        public WaitForAction(Object sender, string actionName, T param) : base(sender, actionName)
        {
            _param = param;
        }

        protected override MulticastDelegate CreateHandler()
        {
            return (Action<T>)WeakEventHandler.Make<object, WaitForAction<T>, T>(Sender, this, 
                (act, param) => act.StopWait(param),
                (sender, e) => UnsubscribeFromAction(sender, ActionName, e));    
        }

        /// <summary>
        /// Only an equal argument ends the wait; e.g. waiting for 2 ignores an event raised with 1.
        /// </summary>
        protected void StopWait(T param)
        {
            var equal = _param.Equals(param);
            if (!equal)
            {
                return;
            }
            StopWait();
        }
    }
}
