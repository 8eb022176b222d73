/*
 * Logs a spin-started and a spin-finished analytics event for each spin, paired by a new GUID. A
 * frame-driven timer measures the spin and is paused while either view context is locked, so lock
 * time is left out of the duration. OnStart resets the lock count, resumes the timer and
 * subscribes all handlers, and OnStop removes them again.
 */
using System;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.UI;
using Monosyne;

namespace BRITEVEX.Machines.Slots.Components.EventStream
{
	public class SpinStopEventStreamComponent : SlotComponentBase
	{
		#region data

		private readonly RenvatraAnalytics _analytics;
		private readonly ControllableTimer _timer;
		private MachinesViewContext _globalViewContext;
		private MachinesViewContext _gameViewContext;
		private string _guid;
		/// <summary>
		/// Outstanding locks across both view contexts; the timer runs only while this is zero.
		/// </summary>
		private int _lockCount;

		#endregion

		#region public methods

		public SpinStopEventStreamComponent(RenvatraAnalytics analytics, Game game)
		{
			_analytics = analytics;
			_timer = new ControllableTimer(game.FramePulse);
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_globalViewContext = (MachinesViewContext)ViewContext;
			_gameViewContext = (MachinesViewContext)GameViewContext;
		}

		protected override void OnStart()
		{
			base.OnStart();
			_lockCount = 0;
			_timer.Resume();

			_globalViewContext.ContextLocked += OnContextViewLocked;
			_globalViewContext.ContextUnlocked += OnContextViewUnlocked;
			_gameViewContext.ContextLocked += OnContextViewLocked;
			_gameViewContext.ContextUnlocked += OnContextViewUnlocked;
			StateMachine.BeginMakeRequest.Entering += OnStartReels;
			StateMachine.Stop.Entered += OnStopReels;
		}

		protected override void OnStop()
		{
			_timer.Pause();

			_globalViewContext.ContextLocked -= OnContextViewLocked;
			_globalViewContext.ContextUnlocked -= OnContextViewUnlocked;
			_gameViewContext.ContextLocked -= OnContextViewLocked;
			_gameViewContext.ContextUnlocked -= OnContextViewUnlocked;
			StateMachine.BeginMakeRequest.Entering -= OnStartReels;
			StateMachine.Stop.Entered -= OnStopReels;

			base.OnStop();
		}

		#endregion

		#region private methods

		/// <summary>
		/// Example: a global lock then a game lock gives 2. The first unlock leaves 1 and the timer
		/// stays paused, and the second reaches 0 and resumes it. An unlock with nothing pending
		/// keeps 0 and still resumes.
		/// </summary>
		private void OnContextViewUnlocked()
		{
			if (_lockCount > 0)
			{
				_lockCount--;
			}
			if (_lockCount == 0)
			{
				_timer.Resume();
			}
		}

		private void OnContextViewLocked()
		{
			_lockCount++;
			_timer.Pause();
		}

		private void OnStartReels()
		{
			_timer.Start();
			_guid = Guid.NewGuid().ToString();

			// DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds: 10,000,000
			// ticks, one second, become 1000.
			var startTime = (long)(DateTime.Now.Ticks / 10000L);
			_analytics.LogEvent(ES.SpinStartedEvent(GameId.ToString(), _guid, startTime.ToString()));
		}

		private void OnStopReels()
		{
			// Read before Stop, so it holds the timer's total at the moment the Stop state is
			// entered.
			var elapsedTime = (long)_timer.ElapsedTime;
			_timer.Stop();
			
			var stopTime = (long)(DateTime.Now.Ticks / 10000L);
			_analytics.LogEvent(ES.SpinFinishedEvent(GameId.ToString(), _guid, elapsedTime.ToString(), stopTime.ToString()));
		}

		#endregion
	}
}
