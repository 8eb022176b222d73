/*
 * Detects level-ups on a slot machine and runs the level-up presentation. A snapshot of the user
 * level is taken when a spin starts, when the request state is entered, or from the spin response.
 * A ProgressChanged event triggers DoLevelUp only while the level still equals that snapshot.
 * Non-empty rewards are credited silently, loyalty and offers are refreshed, and popup info is
 * built. The flow then waits for the popup allower, which is opened on the Stop state and closed
 * at BeginMakeRequest. It shows the notification, the notification-permission trigger, the
 * machine-unlocked and payment-page popups, and publishes LevelUpStarted and LevelUpFinished.
 * HandleEvent lets the spin pipeline wait on the current level-up task.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Core;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using SF.Extensions.Autofac.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Notifications;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.LevelMap.API.Provider;
using BRITEVEX.LevelUp.API.Command;
using BRITEVEX.LevelUp.API.Model;
using BRITEVEX.Machines.Controllers.Popups;
using BRITEVEX.Machines.Events;
using BRITEVEX.Machines.Inbox;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.PaymentPageFacelift.API.Model;
using BRITEVEX.PersonalOffers.API.Service;
using BRITEVEX.Promotions.Contracts.Command;
using BRITEVEX.Promotions.Contracts.Components;
using BRITEVEX.Promotions.Contracts.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Trs.API.Contracts.Service;
using XLog;

namespace BRITEVEX.Machines.LevelUp
{
	public class LevelUpPopupComponent : SlotComponentBase, IEventHandler
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("LevelUpPopupComponent", (LogConfig)null);

		private readonly IFeatureProvider _featureProvider;

		private readonly IGamesProvider _gamesProvider;

		private readonly IControllerFactory _controllerContext;

		private readonly IOverlayFactory _loadingOverlayFactory;

		private readonly IUserInfoService _userInfoService;

		private readonly ICommandFactory _commandFactory;

		private readonly IBalanceUpdater _balanceUpdater;

		private readonly IBalanceProvider _balanceProvider;

		private readonly MachinesEventAggregator _machinesEventAggregator;

		private readonly IPersonalOffersService _personalOffersService;

		private readonly ILoyaltyService _loyaltyService;

		private readonly IAllowNotificationsTrigger _allowNotificationsTrigger;

		private readonly LevelUpPopupAllower _levelUpPopupAllower;

		private readonly LevelUpModelBuilder _levelUpModelBuilder;
		private readonly IEventBusService _eventBusService;
		private readonly ILevelMapAvailabilityProvider _levelMapAvailabilityProvider;

		/// <summary>
		/// TryDoLevelUp runs only while UserLevel equals this value, so progress events that arrive
		/// after the level has already moved, without a new snapshot, are ignored.
		/// </summary>
		private int _levelEligibleForLevelUp;

		private IDisposable _spinSubscription;

		/// <summary>
		/// It starts out completed so that HandleEvent does not block before any level-up has
		/// begun. OnProgressChanged replaces it each time, and only the latest task is awaited.
		/// </summary>
		private Task _levelUpTask = Task.CompletedTask;
		public LevelUpPopupComponent(IControllerFactory controllerContext, IOverlayFactory loadingOverlayFactory, IUserInfoService userInfoService, IFeatureProvider featureProvider, IGamesProvider gamesProvider, ICommandFactory commandFactory, IBalanceUpdater balanceUpdater, IBalanceProvider balanceProvider, MachinesEventAggregator machinesEventAggregator, IPersonalOffersService personalOffersService, ILoyaltyService loyaltyService, IAllowNotificationsTrigger allowNotificationsTrigger, LevelUpPopupAllower levelUpPopupAllower, LevelUpModelBuilder levelUpModelBuilder, IEventBusService eventBusService, ILevelMapAvailabilityProvider levelMapAvailabilityProvider)
		{
			_controllerContext = controllerContext;
			_loadingOverlayFactory = loadingOverlayFactory;
			_userInfoService = userInfoService;
			_featureProvider = featureProvider;
			_gamesProvider = gamesProvider;
			_commandFactory = commandFactory;
			_balanceUpdater = balanceUpdater;
			_balanceProvider = balanceProvider;
			_machinesEventAggregator = machinesEventAggregator;
			_personalOffersService = personalOffersService;
			_loyaltyService = loyaltyService;
			_allowNotificationsTrigger = allowNotificationsTrigger;
			_levelUpPopupAllower = levelUpPopupAllower;
			_levelUpModelBuilder = levelUpModelBuilder;
			_eventBusService = eventBusService;
			_levelMapAvailabilityProvider = levelMapAvailabilityProvider;
		}

		protected override void OnInitialize()
		{
			// This is one of three places that refresh the snapshot: the SpinStarted bus event,
			// entry to MakeRequest, and, without a Stop state, the spin response.
			_spinSubscription = _eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", DefineEligibleLevelForLevelUp);
			StateMachine.MakeRequest.ParamedEntered += MakeRequestOnParamEntered;
			// With a Stop state, showing is allowed when Stop is entered and disallowed as
			// BeginMakeRequest begins. Without one, nothing in this class calls AllowShowing.
			if (StateMachine.Stop != null)
			{
				StateMachine.Stop.ParamedEntered += SyncLevelUp;
				StateMachine.BeginMakeRequest.ParamedEntering += EndSyncLevelUp;
			}
			else
			{
				_machinesEventAggregator.SpinResponse.Subscribe(OnSpinResponse);
			}
			SubscribeProgressChanges();
		}

		private void SubscribeProgressChanges()
		{
			// Removing the handler first keeps repeated calls from attaching OnProgressChanged
			// twice.
			UnSubscribeProgressChanges();
			_userInfoService.ProgressChanged += OnProgressChanged;
		}

		private void UnSubscribeProgressChanges()
		{
			_userInfoService.ProgressChanged -= OnProgressChanged;
		}

		private void OnProgressChanged()
		{
			Log.Debug("OnProgressChanged", (Exception)null);
			_levelUpTask = TryDoLevelUp();
		}

		private async Task TryDoLevelUp()
		{
			// For example, with a snapshot of 10 and UserLevel 10 the level-up proceeds. If
			// UserLevel is already 11, the method logs a warning and returns.
			if (_levelEligibleForLevelUp != _userInfoService.UserLevel)
			{
				Log.Warn($"Not eligible level for Level UP: {_userInfoService.UserLevel} != {_levelEligibleForLevelUp}", (Exception)null);
				return;
			}
			// The handler is detached during DoLevelUp so that progress changes it causes do not
			// start a second level-up. The finally block reattaches it only while the controller
			// is alive, so disposal is not undone.
			UnSubscribeProgressChanges();
			try
			{
				LevelUpRewards rewards = await _userInfoService.DoLevelUp();
				// Empty rewards, or a controller that died during the await, skip the whole
				// presentation.
				if (rewards != LevelUpRewards.Empty && base.IsControllerAlive)
				{
					await OnLevelChanged(_userInfoService.UserLevel, rewards);
				}
			}
			finally
			{
				if (base.IsControllerAlive)
				{
					SubscribeProgressChanges();
				}
			}
		}

		private void OnSpinResponse(SpinResponseEx response)
		{
			Log.Debug("OnSpinResponse", (Exception)null);
			DefineEligibleLevelForLevelUp();
		}

		private void DefineEligibleLevelForLevelUp()
		{
			_levelEligibleForLevelUp = _userInfoService.UserLevel;
			Log.Debug($"_levelEligibleForLevelUp = {_levelEligibleForLevelUp}", (Exception)null);
		}

		private void SyncLevelUp(SpinResponseEx current, SpinResponseEx previous)
		{
			Log.Debug("SyncLevelUp", (Exception)null);
			_levelUpPopupAllower.AllowShowing();
		}

		private void EndSyncLevelUp(SpinResponseEx current, SpinResponseEx previous)
		{
			Log.Debug("EndSyncLevelUp", (Exception)null);
			_levelUpPopupAllower.DisallowShowing();
		}

		protected override void OnDispose()
		{
			_spinSubscription.DisposeIfNotNull<IDisposable>();
			StateMachine.MakeRequest.ParamedEntered -= MakeRequestOnParamEntered;
			if (StateMachine.Stop != null)
			{
				StateMachine.Stop.ParamedEntered -= SyncLevelUp;
				StateMachine.BeginMakeRequest.ParamedEntering -= EndSyncLevelUp;
			}
			UnSubscribeProgressChanges();
			_machinesEventAggregator.SpinResponse.Unsubscribe(OnSpinResponse);
		}

		private void MakeRequestOnParamEntered(SpinResponseEx current, SpinResponseEx previous)
		{
			Log.Info("MakeRequestOnParamEntered", (Exception)null);
			DefineEligibleLevelForLevelUp();
		}

		/// <summary>
		/// Because this method is async void, OnLevelChanged does not wait for it. The loyalty
		/// update is forced, then the unlocked-game download gets the new level and social status,
		/// and then the active offer is reloaded. ConfigureAwait(false) lets the continuations run
		/// off the captured context.
		/// </summary>
		private async void RefreshInfoOnLevelUp(int level)
		{
			await _loyaltyService.Update(forceUpdate: true).ConfigureAwait(continueOnCapturedContext: false);
			if (base.IsControllerAlive)
			{
				_commandFactory.Get<DownloadUnlockedGameCommand>().Execute(level, _loyaltyService.SocialStatus);
				await _personalOffersService.ReloadActiveOffer().ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		/// <summary>
		/// Awaiting the stored task holds spin-response handling until the level-up flow finishes.
		/// In notification mode it waits only until StartLevelUp returns.
		/// </summary>
		public async Task HandleEvent(SpinResponseEx current, SpinResponseEx previous)
		{
			await _levelUpTask;
		}

		private async Task OnLevelChanged(int level, LevelUpRewards rewards)
		{
			// The coins are added to the real balance silently, with the coin amount as the delta.
			// The visible balance animation comes later, through UpdateBalance.
			_balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + rewards.Coins, rewards.Coins);
			RefreshInfoOnLevelUp(level);
			// The array is empty when ShareToken is null or empty; otherwise it holds one LevelUp
			// token.
			NreShareToken[] shareTokens = (string.IsNullOrEmpty(rewards.ShareToken) ? new NreShareToken[0] : new NreShareToken[1]
			{
				new NreShareToken
				{
					evidenceToken = rewards.ShareToken,
					eventName = SharingEvent.LevelUp
				}
			});
			LevelUpPopupInfo levelUpInfo = new LevelUpPopupInfo
			{
				CoinsGift = rewards.Coins,
				Level = level,
				ShareTokens = new ShareTokenProvider(shareTokens),
				ClubPoints = rewards.ClubPoints
			};
			await StartLevelUp(levelUpInfo);
		}

		private async Task StartLevelUp(LevelUpPopupInfo levelUpInfo)
		{
			// This is published before the model update, so it still goes out if the component
			// stops during that update, in which case LevelUpFinished is never published.
			_eventBusService.Publish("BRITEVEX.Machines:LevelUp", "LevelUpStarted", levelUpInfo.Level);
			await _levelUpModelBuilder.UpdateLevelUpInfo(levelUpInfo, base.StopToken);
			if (!base.IsControllerAlive)
			{
				return;
			}
			// In notification mode HandleLevelUp is not awaited, so StartLevelUp and _levelUpTask
			// complete before the popups do. Otherwise the whole flow is awaited.
			Task task = HandleLevelUp(levelUpInfo);
			if (!levelUpInfo.IsNotificationMode)
			{
				await task;
			}
		}

		private async Task HandleLevelUp(LevelUpPopupInfo levelUpInfo)
		{
			// With a Stop state, this completes once the spin reaches Stop.
			await _levelUpPopupAllower.WaitForAllow;
			if (!base.IsControllerAlive)
			{
				return;
			}
			if (levelUpInfo.IsNotificationMode)
			{
				await ShowLevelUpNotification(levelUpInfo);
			}
			// The notification-permission trigger is checked only for levels the trigger reports
			// as appropriate.
			if (base.IsControllerAlive && _allowNotificationsTrigger.IsAppropriateLevel(levelUpInfo.Level))
			{
				await _allowNotificationsTrigger.CheckTrigger(this, AllowNotificationsSource.LevelUp);
			}
			if (!base.IsControllerAlive)
			{
				return;
			}
			// LevelUpShown is raised before the machine-unlocked and payment-page popups.
			_machinesEventAggregator.LevelUpShown.Raise();
			try
			{
				await ShowMachineUnlockedNotificationIfNeed(levelUpInfo);
				if (base.IsControllerAlive)
				{
					await _commandFactory.Get<IShowPaymentPageUpdatedPopupCommand>().Execute(this);
				}
			}
			catch (Exception exception)
			{
				// The exception is logged and rethrown, and the finally block still publishes
				// LevelUpFinished if the controller is alive.
				Log.Error("LevelUpPopupComponent: Exception after MachineUnlockedNotification", exception);
				throw;
			}
			finally
			{
				if (base.IsControllerAlive)
				{
					Log.Info("LevelUpFinished for level " + levelUpInfo.Level, (Exception)null);
					_eventBusService.Publish("BRITEVEX.Machines:LevelUp", "LevelUpFinished", levelUpInfo.Level);
				}
			}
		}

		public async Task ShowLevelUpNotification(LevelUpPopupInfo levelUpInfo)
		{
			ShowLevelUpAnimationOnTopPanel evt = new ShowLevelUpAnimationOnTopPanel();
			// The bubbling event lets a container play the top-panel animation. Its Result is
			// awaited before the notification command runs.
			DispatchBubblingEvent(evt);
			await evt.Result;
			if (!base.IsControllerAlive)
			{
				return;
			}
			IShowLevelUpNotificationCommand command = _commandFactory.Get<IShowLevelUpNotificationCommand>();
			// The command calls back with the balance animation duration, which is passed on to
			// UpdateBalance together with the coin gift.
			await ((IShowLevelUpCommand)command).Execute(this, levelUpInfo, _levelUpModelBuilder.GetPromotionData(levelUpInfo.Level), delegate(int balanceAnimDuration)
			{
				UpdateBalance(levelUpInfo.CoinsGift, balanceAnimDuration);
			});
		}

		private void UpdateBalance(double coins, int duration)
		{
			// Amounts that IsInsignificant judges insignificant at 0.01 leave the balance updater
			// untouched.
			if (!coins.IsInsignificant(0.01))
			{
				_balanceUpdater.DecreaseDelta(coins, duration);
			}
		}

		private async Task ShowMachineUnlockedNotificationIfNeed(LevelUpPopupInfo levelUpInfo)
		{
			// No machine-unlocked popup appears during level-map sessions.
			if (_levelMapAvailabilityProvider.IsLevelMapSession)
			{
				return;
			}
			// Only games that unlock at the new level and are not classic rooms count.
			GameModel[] games = (from g in _gamesProvider.GamesRepository.FindByUnlockLevel(levelUpInfo.Level)
				where !g.IsClassicRoom
				select g).ToArray();
			if (games.Length == 0)
			{
				return;
			}
			// The feature flag chooses between adding a notification controller without waiting
			// and showing the popup controller, which is awaited.
			if (_featureProvider.IsSegmentIdEnabled(GameFeature.AdventuresMachineUnlockedPopup))
			{
				AddMachineUnlockedNotificationController(games);
				return;
			}
			await this.CreateAndAddControllerWithScope<MachineUnlockedPopupController, Unit>(_controllerContext, _loadingOverlayFactory, Scope, delegate(MachineUnlockedPopupController c)
			{
				c.Games = games;
			});
		}

		private void AddMachineUnlockedNotificationController(GameModel[] games)
		{
			MachineUnlockedNotificationController controller = _controllerContext.CreateEx(new MachineUnlockedNotificationController.Parameters(games), Scope).WithContext(base.ViewContext).WithCanvas(base.Canvas)
				.Build();
			AddController(controller);
		}
	}
}
