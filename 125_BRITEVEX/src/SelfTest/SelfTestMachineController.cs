/*
 * Runs a repeat-launch memory test. After a "StartMachineMemoryTest" event, the controller
 * subscribes to arena-ready and slot-ready events. The loop then runs: each slot-ready records the
 * game id and, on the next frame, publishes BackToLobby. Each arena-ready forces collection, logs
 * memory use and its growth since the last entry, and launches the recorded machine again. The
 * loop stops after MaxStartCount arena entries, and OnDispose drops every subscription.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Attributes;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Interfaces;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.Env;
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Games;

namespace BRITEVEX.SelfTest
{
	public class SelfTestMachineController : ControllerBase
	{
		private const int MaxStartCount = 300;
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SelfTestMachineController");

		private readonly LaunchGameProxy _launchGameProxy;
		private readonly IGamesProvider _games;
		private readonly IGameIconViewModelBuilder _gameIconViewModelBuilder;
		private readonly IEventBusSubscriber _eventBusSubscriber;
		private readonly IEventBusPublisher _eventBusPublisher;
		private readonly IThreadEnvironment _threadEnvironment;
		private readonly IDeviceInfo _deviceInfo;
		private readonly Game _game;

		private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
		/// <summary>
		/// Holds one log line per arena entry, at most MaxStartCount of them.
		/// </summary>
		private readonly List<string> _displayString = new List<string>(MaxStartCount);

		/// <summary>
		/// The machine launched on an arena-ready that arrives before any SlotReady has supplied a
		/// game id.
		/// </summary>
		private int _machineId = 382;
		private bool _isTestRunning;
		private int _machineEnteringCounter;
		private long _lastUsedMemoryBytes;

		public SelfTestMachineController(
           LaunchGameProxy launchGameProxy,
           IGamesProvider games,
           IGameIconViewModelBuilder gameIconViewModelBuilder,
           IEventBusSubscriber eventBusSubscriber,
		   IEventBusPublisher eventBusPublisher,
		   IThreadEnvironment threadEnvironment,
		   IDeviceInfo deviceInfo,
           Game game)
		{
			_launchGameProxy = launchGameProxy;
			_games = games;
			_gameIconViewModelBuilder = gameIconViewModelBuilder;
			_eventBusSubscriber = eventBusSubscriber;
			_eventBusPublisher = eventBusPublisher;
			_threadEnvironment = threadEnvironment;
			_deviceInfo = deviceInfo;
			_game = game;
		}

		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
			_subscriptions.Add(_eventBusSubscriber.SubscribeSimple("SelfTest", "StartMachineMemoryTest", StartArenaMachineCycle));
		}

		private void StartArenaMachineCycle()
		{
			// _isTestRunning is never reset, so only the first start request subscribes; later
			// ones are ignored.
			if (_isTestRunning)
			{
				return;
			}

			_machineEnteringCounter = 0;

			_subscriptions.Add(_eventBusSubscriber.SubscribeSimple("BRITEVEX.Arena", "ArenaReady", ArenaReady));
			_subscriptions.Add(_eventBusSubscriber.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady",
				MachineReady));

			_isTestRunning = true;
		}

		private void MachineReady(int gameId)
		{
			_machineId = gameId;

			// The id is stored now, and the BackToLobby request is deferred to the next frame.
			_game.ExecuteOnNextFrame(MachineReady);
		}

		private void MachineReady()
		{
			// After MaxStartCount arena entries the machine is no longer left, which ends the
			// loop.
			if(_machineEnteringCounter >= MaxStartCount)
			{
				return;
			}

			if (!IsControllerAlive)
			{
				return;
			}

			_threadEnvironment.MarshalAsync(() =>
			{
				_eventBusPublisher.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby");
			});
		}

		private void ArenaReady()
		{
			_machineEnteringCounter ++;

			// Collecting right before reading MemoryUsage keeps collectable garbage out of the
			// figure.
			GC.Collect();
			GC.Collect();

			long currentMemoryUsage = _deviceInfo.MemoryUsage;
			// _lastUsedMemoryBytes starts at 0, so the first entry's increase equals the whole
			// current usage.
			long memoryDiff = currentMemoryUsage - _lastUsedMemoryBytes;
			_lastUsedMemoryBytes = currentMemoryUsage;

			SaveMemoryLog(currentMemoryUsage, memoryDiff);

			if(_machineEnteringCounter >= MaxStartCount)
			{
				return;
			}

			LaunchMachine();
		}

		private void LaunchMachine()
		{
			var model = _games.GamesRepository.GetById(_machineId);
			LaunchGameParams launchGameParams = new LaunchGameParams
			{
				GameIconViewModel = _gameIconViewModelBuilder.Build(model),
				LaunchSource = BRITEVEX.Games.API.Model.GameLaunchSource.ElevatorMachineGame,
			};
			_launchGameProxy.Execute("BRITEVEX.Machines:MachinesActivity", "LaunchGame", launchGameParams);
		}

		private void SaveMemoryLog(long currentMemoryUsage, long memoryDiff)
		{
			string memoryLog = $"ArenaReady Counter =  {_machineEnteringCounter}. Memory has used = {ToMb(currentMemoryUsage)}. Increase = {ToMb(memoryDiff)}";
			_displayString.Add(memoryLog);

			// On every tenth entry (10, 20, ...) the full history so far is logged instead of the
			// single line, which already includes the current entry.
			if (_machineEnteringCounter % 10 == 0)
			{
				Log.Info("Summary:");
				_displayString.ForEach(line => Log.Info(line));

				return;
			}

			Log.Info(memoryLog);
		}

		private double ToMb(long value)
		{
			// Divides by 1024 twice and rounds to whole MB using Math.Round's default to-even
			// rule, so 1,572,864 bytes (1.5) gives 2 and 2,621,440 bytes (2.5) also gives 2.
			return Math.Round((double)(value) / 1024 / 1024, 0);
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			_subscriptions.DisposeAll();
		}
	}
}
