/*
 * Counts down to the next dice roll and shows the time left as mm:ss on a timer view.
 * DicesTimeUpdated sets the finish time in Unix milliseconds. A 500 ms GameTimer calls OnTick,
 * which works out the time left and, while UpdateTimeOnView is set, changes the view's state and
 * text. The timer asset pack is loaded once, either through TimerVisualInit or when the
 * "CheckTimerReady" bus message arrives. "TimerReady" is published after loading and again once
 * the view is attached. OnStart subscribes and starts the ticker, and OnStop undoes both.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotSnakes.Contracts;
using BRITEVEX.SlotSnakes.DiceTimer.View;
using XLog;

namespace BRITEVEX.SlotSnakes.DiceTimer.Controller
{
	public class SlotSnakeTimerController : UIControllerBase
	{
		private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(SlotSnakeTimerController));
		
		private readonly IRemoteAssetsHandler _remoteAssetsHandler;
		private readonly IEventBusService _eventBusService;
		
		/// <summary>
		/// Milliseconds. A time left from 3000 down to 0 shows the times-up state.
		/// </summary>
		private const int TimeToStartTimerAnimation = 3000;
		private const string HolderId = "holder_timer";
		private const string BusId = "BRITEVEX.SlotSnakes";
		private const string TimerPackId = "slot_snakes_timer";
		
		/// <summary>
		/// Zero until the first DicesTimeUpdated, so the time left is negative and is shown as
		/// 00:00.
		/// </summary>
		private long _finishTimestamp;
		private long _remainingTime;
		private GameTimer _secondsTicker;
		

		private SlotSnakeTimerView _timerView;
		
		/// <summary>
		/// Controls only the view updates; the ticker keeps running either way.
		/// </summary>
		public bool UpdateTimeOnView { get; set; }

		public bool Shown => _shown;
		
		private bool _shown = false;
		private readonly List<IDisposable> _busTokens = new List<IDisposable>();
		private bool _resourceLoaded = false;
		
		public SlotSnakeTimerController(
			IUIFactory uiFactory,
			IOverlayFactory overlayFactory, 
			IRemoteAssetsHandler remoteAssetsHandler,
			IEventBusService eventBusService
			) : base(uiFactory, overlayFactory)
		{
			_remoteAssetsHandler = remoteAssetsHandler;
			_eventBusService = eventBusService;
		}
		
		public async Task TimerVisualInit()
		{
			await LoadTimerAssets();
			if (!IsControllerAlive)
			{
				Logger.Error($"Showing Timer view was interrupted");
				return;
			}

			// If the pack failed to load, no view is made and Shown stays false.
			if (!_resourceLoaded)
			{
				return;
			}
			await CreateTimerView();
		}
		
		
		public void RemoveTimer()
		{
			if (_timerView != null && _timerView.Parent is ContainerNode container)
			{
				// This detaches the view without disposing it, and the field keeps it, so a later
				// CreateTimerView reuses it.
				container.RemoveChild(_timerView, ComponentRemoveMode.Keep);
			}
			
			_shown = false;
			UpdateTimeOnView = false;
		}

		public void DicesTimeUpdated(SlotSnakeDicesTimeData data)
		{
			var currentUnixTimestamp = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
			
			// Example: 90 seconds gives a finish time of now + 90000 ms.
			_finishTimestamp = currentUnixTimestamp + data.timeToRollInSec * 1000;

			// The ticker is only created once, so later updates just move the finish time.
			StartTimer();
		}

		public void SetTimerToZero()
		{
			if (_timerView != null)
			{
				_timerView.SetTimerText("00:00");
			}
		}
		
		/// <summary>
		/// While free spins run, the display is frozen at 00:00; when they end, updates resume.
		/// </summary>
		public void SetIsFreespinStarted(bool isFreeSpinsStarted)
		{
			if (isFreeSpinsStarted)
			{
				UpdateTimeOnView = false;
				SetTimerToZero();
			}
			else
			{
				UpdateTimeOnView = true;
			}
		}

		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
			// The token is kept so that OnStop can end the subscription.
			_busTokens.Add(_eventBusService.SubscribeSimple(BusId, "CheckTimerReady", CheckBoardReadyHandler));
			StartTimer();
		}
		

		protected override void OnStop()
		{
			UpdateTimeOnView = false;
			_busTokens.DisposeAll();
			_busTokens.Clear();
			// OnStart always creates the ticker through StartTimer, so it exists by the time the
			// controller stops.
			_secondsTicker.Stop();
			_secondsTicker.Elapsed -= OnTick;
		}

		protected override void OnDispose()
		{
			if (_timerView != null)
			{
				(_timerView.Parent as ContainerNode)?.RemoveChild(_timerView);
				_timerView.DisposeIfNotNull();
			}
		}
		
		private void CheckBoardReadyHandler()
		{
			// Answers at once if the pack is loaded; otherwise it starts loading, which publishes
			// TimerReady when it succeeds.
			if (_resourceLoaded)
			{
				_eventBusService.PublishSimple(BusId, "TimerReady");
			}
			else
			{
				LoadTimerAssets();
			}
		}
		
		
		private async Task<bool> LoadTimerAssets()
		{
			// After one successful load, no further requests are made.
			if(_resourceLoaded)
				return true; // loaded earlier
			using (var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(StopToken))
			{
				// The linked source is disposed once the wait ends; stopping the controller
				// cancels the wait.
				_resourceLoaded = await _remoteAssetsHandler.RequestAndWait(TimerPackId, tokenSource.Token);
			}
			if (!_resourceLoaded)
			{
				Logger.Error("Resources for Timer were not loaded");
				return false;
			}
			_eventBusService.PublishSimple(BusId, "TimerReady");
			return true;
		}
		

		private async Task CreateTimerView()
		{
			if(_timerView == null)
				_timerView = await UIFactory.CreateAndInitializeAsync<SlotSnakeTimerView>(StopToken);
			if (!IsControllerAlive)
			{
				Logger.Info("Creating of timerView was interrupted");
				return;
			}

			if (_timerView != null)
			{
				var result = AddTimerOnScene(_timerView);
				if (result)
				{
					_shown = true;
					_eventBusService.PublishSimple(BusId, "TimerReady");
				}
			}
			else
			{
				Logger.Error("Dices view is null");
			}
		}
		
		
		private bool AddTimerOnScene(SlotSnakeTimerView timerView)
		{
			var holder = Canvas.BfSearch<ContainerNode>(HolderId);
			if (holder != null)
			{
				holder.AddChild(timerView);
				return true;
			}
			Logger.Error($"Holder for timer was not founded");
			return false;
		}
		
		private void StartTimer()
		{
			if (_secondsTicker == null)
			{
				// A 500 ms interval means the seconds shown change at least once per second.
				_secondsTicker = new GameTimer(500);
				_secondsTicker.Start();
				_secondsTicker.Elapsed += OnTick;
			}
		}
		
		private void OnTick()
		{
			// The time left is updated before the view check, so _remainingTime stays current even
			// without a view.
			var timeInTicks = GetTicksTimeLeft();
			
			if(_timerView == null){ return; }
			if (UpdateTimeOnView)
			{
				// Example: 2500 ms left shows the times-up state; 4000 ms or -100 ms shows the
				// default state, with the text at 00:00 in the negative case.
				if (_remainingTime <= TimeToStartTimerAnimation && _remainingTime >= 0)
				{
					_timerView.SetTimerTimesUpState();
				}
				else
				{
					_timerView.SetTimerDefaultState();
				}
				
				SetTimerValue(timeInTicks);
			}
		}
		
		private void SetTimerValue(long time)
		{
			// The backslash escapes the colon in the TimeSpan custom format.
			var parameters = new FormatTimeParameters.Builder()
				.WithTimeFormat("mm\\:ss")
				.Build();
			
			var formattedTime = TimeFormatter.FormatTimeToEnd(time, parameters);
			_timerView.SetTimerText(formattedTime);
		}

		private long GetTicksTimeLeft()
		{
			var currentTimestamp = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
			_remainingTime = _finishTimestamp - currentTimestamp;
			
			// A negative time left is clamped to zero. The result is in TimeSpan ticks: 90000 ms
			// becomes 900,000,000 ticks.
			var span = TimeSpan.FromMilliseconds(0);
			if (_remainingTime >= 0)
			{
				span = TimeSpan.FromMilliseconds(_remainingTime);
			}
			return span.Ticks;
		}
		
		[Conditional("DEV_BUILD")]
		private static void StopInDebug()
		{
			if (Debugger.IsAttached)
			{
				Debugger.Break();
			}
		}
	}
}
