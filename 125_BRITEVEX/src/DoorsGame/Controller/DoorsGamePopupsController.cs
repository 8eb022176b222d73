/*
 * Shows one doors game popup and completes with false after it is shown. On start it makes sure
 * the "doors_game_popups" assets are available, loading them under an overlay when they are not.
 * The popup group in the parameters selects how the popup is set up, and the popup type selects
 * which view class is created. Depending on the group, the view gets dynamic text and media
 * assets, a presenter with an amount, or a link to the coins fly animation, whose finished event
 * closes it.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Attributes;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.DoorsGame.API;
using BRITEVEX.DoorsGame.API.Settings;
using BRITEVEX.DoorsGame.Presenter;
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.DoorsGame.View.Popups;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.DoorsGame.Controller
{
    [Dependency]
    public class DoorsGamePopupsController : UIControllerWithResultBase<bool>
    {
        /// <summary>
        /// One logger shared by all instances.
        /// </summary>
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(DoorsGamePopupsController));

        private readonly DoorsGamePopupsControllerParameters _controllerParameters;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IEventBusService _eventBusService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// The popup being set up or shown. ClosePopup and OnDispose both release it.
        /// </summary>
        private PopupV3<Unit> _popup;
        /// <summary>
        /// Subscription to the coins animation finished event. It is set only for the coins reward
        /// group.
        /// </summary>
        private IDisposable _subscription;
        
        public DoorsGamePopupsController(DoorsGamePopupsControllerParameters controllerParameters,
                                         IUIFactory uiFactory,
                                         IOverlayFactory overlayFactory,
                                         IPresenterFactory presenterFactory,
                                         IEventBusService eventBusService,
                                         IRemoteAssetsHandler assetsHandler,
                                         ICommandFactory commandFactory) : base(uiFactory, overlayFactory)
        {
            _controllerParameters = controllerParameters;
            _presenterFactory = presenterFactory;
            _eventBusService = eventBusService;
            _assetsHandler = assetsHandler;
            _commandFactory = commandFactory;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Runs as async void, so exceptions from loading or showing do not reach the caller of
        /// OnStart. Only the stop check during asset loading returns without calling Complete.
        /// </summary>
        protected override async void OnStart()
        {
            // When the assets are already available, the overlay is skipped and the popup is set
            // up at once.
            if (!_assetsHandler.IsAssetsAvailable("doors_game_popups"))
            {
                using (OverlayFactory.Show(ViewContext))
                {
                    var assetLoaded = await _assetsHandler.RequestAndWait("doors_game_popups", StopToken);

                    // A stop ends the flow here without completing, even when loading succeeded.
                    if (!IsControllerAlive)
                    {
                        return;
                    }

                    if (!assetLoaded)
                    {
                        Log.Error(LogCategory.Feature, "Doors Game: Popups resources not loaded");
                        Complete(false);
                        return;
                    }
                }
            }

            await ShowPopup();
            // Also reached when ShowPopup returned early because of a stop, or when the group
            // matched no case, so the result is false on every completing path.
            Complete(false);
        }

        private async Task ShowPopup()
        {
            // Group values outside these four show nothing. Group and popup type are read
            // separately, so the view that PreparePopup creates must implement whatever interface
            // the chosen group casts it to.
            switch (_controllerParameters.PopupModel)
            {
                case DoorsGamePopupGroup.Generic:
                    await ShowGenericPopup();
                    break;
                case DoorsGamePopupGroup.WithCoinsReward:
                    await ShowCoinsRewardPopup();
                    break;
                case DoorsGamePopupGroup.WithGemsReward:
                    await ShowGemsRewardPopup();
                    break;
                case DoorsGamePopupGroup.ExtraTickets:
                    await ShowExtraTicketsPopup(_controllerParameters.ExtraTicketsAmount);
                    break;
            }
        }

        private async Task ShowGenericPopup()
        {
            _popup = await PreparePopup();
            if (!IsControllerAlive)
            {
                return;
            }

            // Texts are applied before media. Both use the parameters' assets key and the
            // AtLeastOne strategy, and both need the created view to implement
            // ICustomizableViewItem.
            var customizationCommand = _commandFactory.Get<IDynamicAssetsCustomizationCommand>();
            await customizationCommand.CustomizeAsTexts(_controllerParameters.AssetsKey,
                DoorsGameDynamicAssetsComposer.GenericPopupsTextAssets, (ICustomizableViewItem) _popup,
                DynamicAssetsCustomizationStrategy.AtLeastOne, StopToken);
            // Each customization is awaited and then followed by a stop check, so nothing is shown
            // after the controller stops.
            if (!IsControllerAlive)
            {
                return;
            }
            
            await customizationCommand.CustomizeAsMedia(_controllerParameters.AssetsKey,
                DoorsGameDynamicAssetsComposer.GenericPopupsGraphicAssets, (ICustomizableViewItem) _popup,
                DynamicAssetsCustomizationStrategy.AtLeastOne, StopToken);
            if (!IsControllerAlive)
            {
                return;
            }

            await ViewContext.Show(_popup, StopToken);
        }

        private async Task ShowExtraTicketsPopup(int extraTicketsAmount)
        {
            _popup = await PreparePopup();
            if (!IsControllerAlive)
            {
                return;
            }
            
            // The cast needs the created view to implement IDoorsGameExtraTicketsActivationView.
            // The presenter gets the ticket count before the popup is shown.
            var extraTicketsView = (IDoorsGameExtraTicketsActivationView) _popup;
            var presenter = _presenterFactory.Create<DoorsGameExtraTicketsActivationPresenter, IDoorsGameExtraTicketsActivationView>(extraTicketsView);
            presenter.SetExtraTicketsCount(extraTicketsAmount);
            
            await ViewContext.Show(_popup, StopToken);
        }

        private async Task ShowCoinsRewardPopup()
        {
            _popup = await PreparePopup();
            if (!IsControllerAlive)
            {
                return;
            }
            
            var coinsWinView = (IDoorsGameCoinsWinView) _popup;
            // Pressing collect publishes StartCoinsAnimation on the coins channel with the button
            // position and the reward amount. The popup is closed by the finished event subscribed
            // below, not by this handler.
            coinsWinView.CollectButtonClicked += position =>
            {
                _eventBusService.Publish("BRITEVEX.Arena:Coins",
                                         "StartCoinsAnimation",
                                         new CoinsFlyFixedAnimationParameters(position, _controllerParameters.RewardAmount, 0));
            };
            
            // Subscribed before the popup is shown. Any CoinsAnimationFinished event on that
            // channel closes this popup, whichever animation raised it.
            _subscription = _eventBusService.SubscribeSimple("BRITEVEX.Arena:Coins",
                                                             "CoinsAnimationFinished",
                                                             () => ClosePopup(_popup));
            
            var presenter = _presenterFactory.Create<DoorsGameCoinsWinPresenter, IDoorsGameCoinsWinView>(coinsWinView);
            presenter.SetCoins(_controllerParameters.RewardAmount);
            
            var customizationCommand = _commandFactory.Get<IDynamicAssetsCustomizationCommand>();
            // For coins rewards, media is applied before texts, the reverse of the generic popup,
            // using the additional rewards media set.
            await customizationCommand.CustomizeAsMedia(_controllerParameters.AssetsKey,
                DoorsGameDynamicAssetsComposer.PopupsAdditionalRewards, (ICustomizableViewItem) _popup,
                DynamicAssetsCustomizationStrategy.AtLeastOne, StopToken);
            if (!IsControllerAlive)
            {
                return;
            }

            await customizationCommand.CustomizeAsTexts(_controllerParameters.AssetsKey,
                DoorsGameDynamicAssetsComposer.GenericPopupsWithCoinsTextAssets, (ICustomizableViewItem) _popup,
                DynamicAssetsCustomizationStrategy.AtLeastOne, StopToken);
            if (!IsControllerAlive)
            {
                return;
            }

            // Unlike the generic and extra tickets popups, the reward popups pass the showing
            // behavior from the parameters.
            await ViewContext.Show(_popup, StopToken, _controllerParameters.ShowingBehavior);
        }

        private async Task ShowGemsRewardPopup()
        {
            _popup = await PreparePopup();
            if (!IsControllerAlive)
            {
                return;
            }

            var gemsWinView = (IDoorsGameGemsWinView) _popup;
            var presenter = _presenterFactory.Create<DoorsGameGemsWinPresenter, IDoorsGameGemsWinView>(gemsWinView);
            presenter.SetAmount(_controllerParameters.RewardAmount);

            await ViewContext.Show(_popup, StopToken, _controllerParameters.ShowingBehavior);
        }

        /// <summary>
        /// Maps the popup type to a concrete view class, created and initialized with the
        /// StopToken. Null is returned only from the default case, after the error popup has been
        /// shown.
        /// </summary>
        private async Task<PopupV3<Unit>> PreparePopup()
        {
            switch (_controllerParameters.PopupType)
            {
                case DoorsGamePopupType.CardsWinView:
                    return await CreatePopup<DoorsGameCardsWinView>();
                case DoorsGamePopupType.CoinsWinView:
                    return await CreatePopup<DoorsGameCoinsWinView>();
                case DoorsGamePopupType.GemsWinView:
                    return await CreatePopup<DoorsGameGemsWinView>();
                case DoorsGamePopupType.ExtraTicketsActivationView:
                    return await CreatePopup<DoorsGameExtraTicketsActivationView>();
                case DoorsGamePopupType.GoNextCabinView:
                    return await CreatePopup<DoorsGameGoNextCabinView>();
                case DoorsGamePopupType.GrandWinView:
                    return await CreatePopup<DoorsGameGrandWinView>();
                case DoorsGamePopupType.InactiveView:
                    return await CreatePopup<DoorsGameInactiveView>();
                case DoorsGamePopupType.LoseView:
                    return await CreatePopup<DoorsGameLoseView>();
                case DoorsGamePopupType.MilestoneUpgradeWinView:
                    return await CreatePopup<DoorsGameMilestoneUpgradeWinView>();
                case DoorsGamePopupType.MilestoneWinView:
                    return await CreatePopup<DoorsGameMilestoneWinView>();
                case DoorsGamePopupType.TutorialView:
                    return await CreatePopup<DoorsGameTutorialView>();
                case DoorsGamePopupType.WelcomeView:
                    return await CreatePopup<DoorsGameWelcomeView>();
                default:
                    // The generic error popup closes with its own result type: it is shown here, and no popup is given back.
                    await ViewContext.Show(await UIFactory.CreateAndInitializeAsync<GenericErrorPopup>(StopToken), StopToken);
                    return null;
            }
        }

        private async Task<PopupV3<Unit>> CreatePopup<T>() where T : PopupV3<Unit>
        {
            return await UIFactory.CreateAndInitializeAsync<T>(StopToken);
        }

        /// <summary>
        /// The subscription is released first, so a later finish event does not reach this popup
        /// again. The popup is then closed with Unit.Nothing and disposed.
        /// </summary>
        private void ClosePopup(PopupV3<Unit> popup)
        {
            _subscription.DisposeIfNotNull();
            popup.DoClose(Unit.Nothing);
            popup.DisposeIfNotNull();
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Releases the subscription and the popup when the controller ends before ClosePopup ran.
        /// </summary>
        protected override void OnDispose()
        {
            _subscription.DisposeIfNotNull();
            _popup?.Dispose();
        }
    }
}
