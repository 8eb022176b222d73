/*
 * Turns lock and unlock notifications from several view contexts into one lock action and one
 * unlock action by counting nested locks. The lock action runs only when the count rises from
 * zero, and the unlock action runs only when it falls back to zero. After two locks, the first
 * unlock runs nothing and the second runs the unlock action.
 */
using System;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class ViewContextLockHandler
	{
		private readonly MachinesViewContext[] _contexts;
		private readonly Action _lockAction;
		private readonly Action _unlockAction;

		private int _lockCounter;

		public ViewContextLockHandler(Action lockAction, Action unlockAction, params MachinesViewContext[] contexts)
		{
			_lockAction = lockAction;
			_unlockAction = unlockAction;
			_contexts = contexts;
		}

		public void Subscribe()
		{
			foreach (var context in _contexts)
			{
				context.ContextLocked += OnContextLocked;
				context.ContextUnlocked += OnContextUnlocked;
			}
		}

		public void Unsubscribe()
		{
			foreach (var context in _contexts)
			{
				context.ContextLocked -= OnContextLocked;
				context.ContextUnlocked -= OnContextUnlocked;
			}
		}

		private void OnContextLocked()
		{
			if (_lockCounter == 0)
			{
				_lockAction();
			}

			_lockCounter++;
		}

		private void OnContextUnlocked()
		{
			_lockCounter--;

			if (_lockCounter == 0)
			{
				_unlockAction();
			}
		}
	}
}
