/*
 * Base class for triggers that turn a source value into an event. Execute calls Convert, then
 * Check, and raises EventToRaise only when Check returns true.
 */
using System;
using BRITEVEX.Machines.Controllers.Infra;

namespace BRITEVEX.Machines.Controllers.Events {
	public abstract class AbstractEventTrigger<TSource,T> : IEventTriggerSource<TSource>, IEventTrigger<T> {

		/// <summary>
		/// Starts with an empty handler, so raising the event never hits a null delegate.
		/// </summary>
		public event Action<T> EventToRaise = a => { };

		protected abstract T Convert(TSource source);

		public virtual void Execute(TSource source) {
			T result = Convert(source);
			if(Check(result)) {
				RaiseEvent(result);
			}
		}

		protected virtual bool Check(T result) {
			return result != null;
		}

		protected virtual void RaiseEvent(T result) {
			EventToRaise(result);
		}
	}
}
