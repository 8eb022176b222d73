/*
 * Coordinates the progress map with the slot state machine through event bus requests and
 * notifications. On the way into idle, the map is first opened with the init flag set, and the
 * bottom panel stays locked until the map replies. A ResetedProgress request starts a map session,
 * which is a pending TaskCompletionSource. The map opens at once if the game is idle after a spin;
 * otherwise it opens on the next return to idle or on a TryOpenMap request. The session ends, and
 * the panel unlocks, only when a mini game reports it has finished.
 */
using System;
using BRITEVEX.GrizzlyKingMap.Contracts;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Machines.Games.Game493.GameStateMachine;
using BRITEVEX.Machines.Games.Game493.RepeatWin;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Ext;
using BRITEVEX.Machines.Renvatra.Contracts;
using XLog;

namespace BRITEVEX.Machines.Games.Game493.Map
{
	public class GrizzlyKingOpenProgressMapComponent : SlotComponentBase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("GrizzlyKingOpenProgressMapComponent");

		private readonly IEventBusService _eventBusService;
		private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

		/// <summary>
		/// A non-null, incomplete task means a map session is pending; only OnBonusFinish completes
		/// it, and every requester awaits this same task.
		/// </summary>
		private TaskCompletionSource<UnitSerializable> _openMapTaskSource;

		private ExtendedRespinGameStateMachine<SpinResponseEx> _stateMachine;

		/// <summary>
		/// Set only by OnStartIdle after a regular spin, free spins or respins end; cleared when
		/// idle is exited or the map opens.
		/// </summary>
		private bool _canOpenMapAnyTime;
		private readonly IChannelControllable _animationPlayer;
		/// <summary>
		/// Starts at default(MapState). TryInitMap sets Initializing, MapInited sets Idle, OpenMap
		/// sets Open, and OnBonusFinish sets Idle again.
		/// </summary>
		private MapState _mapState;

		private SoundPlayerNode _openMapSound;

		public GrizzlyKingOpenProgressMapComponent(IEventBusService eventBusService, AnimationPlayerComponent animationPlayerComponent)
		{
			_eventBusService = eventBusService;
			_animationPlayer = animationPlayerComponent.AnimationPlayer;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			_subscriptions.Add(_eventBusService.SubscribeRequest<ResetedProgressDto, UnitSerializable>("BRITEVEX.ChipsProgressBar",
				"ResetedProgress",
				OnProgressReseted));

			_subscriptions.Add(_eventBusService.SubscribeRequest<UnitSerializable, UnitSerializable>("BRITEVEX.ChipsProgressBar",
				"TryOpenMap",
				TryOpenMap));

			_subscriptions.Add(_eventBusService.SubscribeRequest<ResetedProgressDto, ProgressStatusDto>("BRITEVEX.ChipsProgressBar",
				"CheckResetedProgress",
				CheckResetedProgress));

			_subscriptions.Add(_eventBusService.Subscribe<int>("BRITEVEX.ProgressMap",
				"MapServiceUnavailable",
				OnMapServiceUnavailable));

			_subscriptions.Add(_eventBusService.Subscribe<int>("BRITEVEX.ProgressMap",
				"MiniGameProgressMap",
				OnBonusGiven));

			_subscriptions.Add(_eventBusService.Subscribe<int>(
				"BRITEVEX.ProgressMap",
				"SelectProgressMap",
				OnSelectProgressMap));

			_subscriptions.Add(_eventBusService.Subscribe<int>(
				"BRITEVEX.ProgressMap",
				"ActiveProgressMap",
				OnCollectProgressMap));

			_subscriptions.Add(_eventBusService.Subscribe<string>("BRITEVEX.MiniGameService", "ModuleMiniGameFinished",
				OnBonusFinish));

			_stateMachine = GameEnvironment.GameStateMachine as ExtendedRespinGameStateMachine<SpinResponseEx>;

			_stateMachine.RegularSpinToIdle.Triggered += OnRegularSpinToIdle;
			_stateMachine.Idle.Exited += OnStopIdle;
			// The initial map publish runs as a lazy animation of the init-to-idle transition;
			// OnIdleEntered calls TryInitMap too.
			_stateMachine.InitToIdle.SetLazyAnimation(() => new FuncIntervalAction(TryInitMap));
			_stateMachine.InitToIdle.Triggered += OnInitToIdleTriggered;
			_stateMachine.Idle.Entered += OnIdleEntered;
			_stateMachine.EndFreeSpinToIdle.Triggered += OnEndFreeSpinToIdle;
			_stateMachine.EndRespinsToIdle.Triggered += OnEndRespinsToIdle;

			_openMapSound = GameEnvironment.Sounds.FindById("open_map_on_pregress_complete")
				.FindByType<SoundPlayerNode>()
				.First();
		}

		private void OnInitToIdleTriggered(Monosyne.Events.Event obj)
		{
			// The panel stays locked until MapInited or OnBonusFinish unlocks it.
			LockBottomPanel();
		}

		private void OnIdleEntered()
		{
			TryInitMap();
		}

		private Task<UnitSerializable> OnProgressReseted(ResetedProgressDto resetedProgressDto, CancellationTokenSource token)
		{
			// A second reset while a session is pending gets the same task instead of starting
			// another session.
			if (_openMapTaskSource != null && !_openMapTaskSource.Task.IsCompleted)
			{
				Log.Error($"Map is still open.");
				return _openMapTaskSource.Task;
			}

			_openMapTaskSource = new TaskCompletionSource<UnitSerializable>();

			// Outside the idle window the task is left pending, and OpenMap runs later from
			// OnStartIdle or TryOpenMap.
			if (_canOpenMapAnyTime)
			{
				OpenMap();
			}

			return _openMapTaskSource.Task;
		}

		private void OpenMap()
		{
			// Three conditions must all hold: a session is pending, and the map has been
			// initialized and is not already open. Otherwise the call does nothing, so repeated
			// calls open the map at most once.
			if (_openMapTaskSource != null && !_openMapTaskSource.Task.IsCompleted && _mapState == MapState.Idle)
			{
				LockBottomPanel();

				_eventBusService.Publish("BRITEVEX.ProgressMap",
					"OpenProgressMap",
					new OpenProgressMapParams(GameId, false));

				_canOpenMapAnyTime = false;
				_mapState = MapState.Open;

				_openMapSound.Player.Play();
			}
		}

		private void TryInitMap()
		{
			// Acts only from the default state, so the init publish (second argument true) happens
			// once, even though the init animation and Idle.Entered both call this.
			if (_mapState == default(MapState))
			{
				_mapState = MapState.Initializing;
				_eventBusService.Publish("BRITEVEX.ProgressMap", "OpenProgressMap",
					new OpenProgressMapParams(GameId, true));
			}
		}

		private async Task<UnitSerializable> TryOpenMap(UnitSerializable args, CancellationTokenSource token)
		{
			if (_openMapTaskSource == null || _openMapTaskSource.Task.IsCompleted)
			{
				// With no pending session the request completes at once with Nothing.
				return UnitSerializable.Nothing;
			}

			OpenMap();

			// The caller waits here until OnBonusFinish completes the session.
			return await _openMapTaskSource.Task;
		}

		private Task<ProgressStatusDto> CheckResetedProgress(ResetedProgressDto resetedProgressDto, CancellationTokenSource cts)
		{
			// ProgressStatus is true while a session is pending, and the ProgressKey from the
			// request is returned with it.
			bool isOpen = _openMapTaskSource != null && !_openMapTaskSource.Task.IsCompleted;
			return Task.FromResult(new ProgressStatusDto
			{
				ProgressKey = resetedProgressDto.ProgressKey,
				ProgressStatus = isOpen
			});
		}

		private void OnMapServiceUnavailable(int skinId)
		{
			MapInited();
		}

		private void OnSelectProgressMap(int skinId)
		{
			MapInited();
		}

		private void OnCollectProgressMap(int skinId)
		{
			MapInited();
		}

		/// <summary>
		/// Any of the three map replies finishes initialization; later replies are ignored, because
		/// the state is no longer Initializing.
		/// </summary>
		private void MapInited()
		{
			if (_mapState == MapState.Initializing)
			{
				_mapState = MapState.Idle;

				// After a free spin or respin the state still becomes Idle, but the panel stays
				// locked.
				if (CurrentResponse.Spin.WasFreeSpin || CurrentResponse.Respin.WasRespin)
				{
					return;
				}

				UnlockBottomPanel();
			}
		}

		private void OnBonusGiven(int skinId)
		{
			// A bonus that arrives during initialization creates the session, so OnBonusFinish can
			// complete it and unlock the panel; an existing session is kept.
			if (_mapState == MapState.Initializing && _openMapTaskSource == null)
			{
				_openMapTaskSource = new TaskCompletionSource<UnitSerializable>();
			}

			// The bonus game is started by a StartFeatureAction queued and played on the
			// GrizzlyKingMapBonus animation channel.
			_animationPlayer.AddInChannel("GrizzlyKingMapBonus",
				new StartFeatureAction("BonusGameFeature", 0,
				GameEnvironment.SlotEventDispatcher));

			_animationPlayer.PlayChannel("GrizzlyKingMapBonus");
		}

		private void OnBonusFinish(string id)
		{
			// A finish with no pending session changes nothing.
			if (_openMapTaskSource != null && !_openMapTaskSource.Task.IsCompleted)
			{
				_openMapTaskSource.SetResult(UnitSerializable.Nothing);
				_mapState = MapState.Idle;

				// Completing the task releases TryOpenMap awaiters and the ResetedProgress
				// requester; then the slot state machine is asked to resume from idle.
				_eventBusService.Publish("BRITEVEX.Machines:SlotActivities", "MachinesEventBusConstants.ResumeStateMachineFromIdle", string.Empty);
				UnlockBottomPanel();
			}
		}

		/// <summary>
		/// Shared by the ends of regular spins, free spins and respins. It opens the idle window
		/// and opens the map at once if a reset is already pending.
		/// </summary>
		private void OnStartIdle()
		{
			_canOpenMapAnyTime = true;
			OpenMap();
		}

		private void OnStopIdle()
		{
			// A reset that arrives after idle is exited waits for the next return to idle.
			_canOpenMapAnyTime = false;
		}

		private void OnRegularSpinToIdle(Monosyne.Events.Event obj)
		{
			OnStartIdle();
		}

		private void LockBottomPanel()
		{
			// The bottom panel and the cheat area are locked under the same LockPanelOnOpenMap key
			// that UnlockBottomPanel releases.
			_eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", "LockPanelOnOpenMap");
			_eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaLockByManager", "LockPanelOnOpenMap");
		}

		private void UnlockBottomPanel()
		{
			_eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", "LockPanelOnOpenMap");
			_eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaUnLockByManager", "LockPanelOnOpenMap");
		}

		private void OnEndFreeSpinToIdle(Monosyne.Events.Event obj)
		{
			OnStartIdle();
		}

		private void OnEndRespinsToIdle(Monosyne.Events.Event obj)
		{
			OnStartIdle();
		}

		protected override void OnDispose()
		{
			_subscriptions.DisposeAll();
			_subscriptions.Clear();

			_stateMachine.RegularSpinToIdle.Triggered -= OnRegularSpinToIdle;
			_stateMachine.Idle.Entered -= OnIdleEntered;
			_stateMachine.Idle.Exited -= OnStopIdle;
			_stateMachine.InitToIdle.Triggered -= OnInitToIdleTriggered;
			_stateMachine.EndFreeSpinToIdle.Triggered -= OnEndFreeSpinToIdle;
			_stateMachine.EndRespinsToIdle.Triggered -= OnEndRespinsToIdle;

			base.OnDispose();
		}
	}
}
