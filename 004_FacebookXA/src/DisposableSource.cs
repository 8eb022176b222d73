/*
 * Wraps an action so that a using block runs it on disposal; the action is required up front and
 * runs again on every Dispose call.
 */
using System;

namespace Facebook.XA
{
	public sealed class DisposableSource : IDisposable
	{
		private readonly Action _action;

		public DisposableSource(Action action)
		{
			if (action == null)
				throw new ArgumentNullException(nameof(action));

			_action = action;
		}

		public void Dispose()
		{
			_action();
		}
	}
}
