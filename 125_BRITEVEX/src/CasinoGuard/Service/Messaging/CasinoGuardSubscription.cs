/*
 * Wraps an Action as an IDisposable, invoking the action on every Dispose call, not just the
 * first.
 */
using System;

namespace BRITEVEX.CasinoGuard.Service.Messaging
{
	public class CasinoGuardSubscription : IDisposable
	{
		private readonly Action _disposeAction;

		public CasinoGuardSubscription(Action disposeAction)
		{
			_disposeAction = disposeAction;
		}

		public void Dispose() => _disposeAction();
	}
}
