/*
 * Decides when a slot machine screen may refresh in-app messages, based on whether the user is
 * spinning or has slot activity. A spin start sets the spinning flag and holds an idle timer at
 * zero. An activity update clears the flag and, if the state changed, either keeps holding the
 * timer or starts it. When the timer elapses, OnTick marks the user as not actively playing and
 * starts a message update. While a spin is flagged, updates are skipped unless the repository
 * holds a ForceShow in-app. OnStart pulls the BecomeActive messages for this game once before it
 * attaches the timer handler.
 */
using System;
using BRITEVEX.InApp.API.UserMessages;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Core;
using Monosyne.Ext;
using SF.Common.Network;
using SF.Common.View;
using SF.Extensions.Autofac.Factories;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Shared.InApp;
using BRITEVEX.Shared.InApp.Providers;
using BRITEVEX.Shared.UserMessages;

namespace BRITEVEX.Machines.InApps
{
	public class SlotInAppMessageController : InAppMessageController
	{
		/// <summary>
		/// Only ForceShow in-apps bypass the spin check in UpdateMessagesIfThereNoSpin.
		/// </summary>
		private static readonly InAppEventType[] ForcedInAppEventTypes = new InAppEventType[1] { InAppEventType.ForceShow };
		private readonly IEventBusSubscriber _eventBusSubscriber;
		private readonly GameTimer _userLastSpinCheckerTimer;
		private readonly int _gameId;
		private bool _isSpinning;
		private bool _isSlotActivityPresent;
		private bool _isSpecificMessagesPulled;
		private IDisposable[] _subscriptions;
		private readonly IUserMessagesRepository _userMessagesRepository;
		public SlotInAppMessageController(int gameId, Game game, UIFactory uiFactory, IOverlayFactory overlayFactory, IInAppApiService inAppApiService, WebImageLoader webImageLoader, SlotomaniaAnalytics analytics, InAppsProvider inAppsProvider, InAppsSettings inAppsSettings, ICommandFactory commandFactory, InAppExpirationMonitor inAppExpirationMonitor, IControllerFactory controllerFactory, IDynamicConfig dynamicConfig, IEventBusService eventBusService, IUserMessagesRepository userMessagesRepository, IAppSettings appSettings, IInAppContentProcessingCommand[] processingCommands, GenericCommandProxy genericCommandProxy, IUserInfoProvider userInfoProvider)
			: base(game, uiFactory, overlayFactory, inAppApiService, webImageLoader, analytics, inAppsProvider, inAppsSettings, commandFactory, inAppExpirationMonitor, controllerFactory, eventBusService, appSettings, processingCommands, genericCommandProxy, userInfoProvider)
		{
			_gameId = gameId;
			// The config value is in seconds and is multiplied by 1000 for milliseconds, so 5
			// gives 5000.
			int userLimitForSpinThresholdMsc = dynamicConfig.Get<int>("in_apps:time_not_to_interrupt_user_from_spin_sec") * 1000;
			_userLastSpinCheckerTimer = new GameTimer(0f, userLimitForSpinThresholdMsc);
			_eventBusSubscriber = eventBusService;
			_userMessagesRepository = userMessagesRepository;
		}

		/// <summary>
		/// Runs when the idle timer elapses. It resets the timer so it stays quiet until RunTimer
		/// starts it again, then updates messages without checking _isSpinning.
		/// </summary>
		private async void OnTick()
		{
			base.IsUserActivelyPlaying = false;
			ResetTimer();
			await StartMessagesUpdate();
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_subscriptions = new IDisposable[2]
			{
				_eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "Start", OnSpinStared),
				_eventBusSubscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", ProcessSlotActivity, (Predicate<SlotActivityContext>)null)
			};
		}

		/// <summary>
		/// The spinning flag set here is cleared only by the next SlotActivitiesUpdated event, in
		/// ProcessSlotActivity.
		/// </summary>
		private void OnSpinStared()
		{
			_isSpinning = true;
			base.IsUserActivelyPlaying = true;
			ResetTimer();
		}

		protected override async void OnStart()
		{
			base.OnStart();
			// The Elapsed handler is attached only after the pull finishes, so a timer elapse
			// before then reaches no handler.
			await PullUserMessages();
			_userLastSpinCheckerTimer.Elapsed += OnTick;
		}

		private Task PullUserMessages()
		{
			// The flag is set before the command runs, so the pull happens at most once per
			// instance, even if OnStart runs again or the pull fails.
			if (_isSpecificMessagesPulled)
			{
				return Task.CompletedTask;
			}
			_isSpecificMessagesPulled = true;
			return CommandFactory.Get<IPullUserMessagesForSpecifiedTriggerCommand>().Execute(InAppEventType.BecomeActive, _gameId.ToString(), (InAppModelSettings)null);
		}

		protected override void OnStop()
		{
			base.OnStop();
			ResetTimer();
			// Detaching here pairs with the attach in OnStart, so a restart does not add OnTick
			// twice.
			_userLastSpinCheckerTimer.Elapsed -= OnTick;
		}

		protected override void OnDispose()
		{
			_subscriptions.DisposeAll();
			base.OnDispose();
		}

		[SuppressMessage("ReSharper", "AsyncConverter.AsyncAwaitMayBeElidedHighlighting")]
		private async void ProcessSlotActivity(SlotActivityContext context)
		{
			// The old flags are kept so that the timer and messages react only to a change. For
			// example, two updates in a row with activity and no spin between them cause work only
			// on the first.
			bool isSlotActivityPresentWas = _isSlotActivityPresent;
			bool isSpinningWas = _isSpinning;
			_isSlotActivityPresent = !context.NoSlotActivity;
			// Any activity update ends the spin state, whatever the context holds.
			_isSpinning = false;
			if (isSpinningWas != _isSpinning || isSlotActivityPresentWas != _isSlotActivityPresent)
			{
				UpdateUserLastActivityTimer();
				await UpdateMessagesIfThereNoSpin();
			}
		}

		/// <summary>
		/// While the user is spinning or has activity, they count as playing and the countdown
		/// stays at zero. Otherwise the countdown runs and OnTick fires after the configured
		/// threshold.
		/// </summary>
		private void UpdateUserLastActivityTimer()
		{
			if (_isSpinning || _isSlotActivityPresent)
			{
				base.IsUserActivelyPlaying = true;
				ResetTimer();
			}
			else
			{
				RunTimer();
			}
		}

		private void RunTimer()
		{
			_userLastSpinCheckerTimer.Start();
		}

		private void ResetTimer()
		{
			_userLastSpinCheckerTimer.Stop();
			_userLastSpinCheckerTimer.Reset();
		}

		[SuppressMessage("ReSharper", "AsyncConverter.AsyncAwaitMayBeElidedHighlighting")]
		protected override async void OnUserMessagesUpdated()
		{
			await UpdateMessagesIfThereNoSpin();
		}

		private Task UpdateMessagesIfThereNoSpin()
		{
			bool hasForcedInAppEventTypes = HasForcedInAppEventTypes();
			if (!_isSpinning || hasForcedInAppEventTypes)
			{
				return StartMessagesUpdate();
			}
			return Task.CompletedTask;
		}

		private bool HasForcedInAppEventTypes()
		{
			return _userMessagesRepository.InApps.Any((UserMessageModel inApp) => ForcedInAppEventTypes.Contains(inApp.EventType));
		}
	}
}
