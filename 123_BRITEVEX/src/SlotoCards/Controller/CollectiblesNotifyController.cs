/*
 * Turns SlotoCards collectibles service events into popups and follow-up flows. OnInitialize
 * builds a CardsReceivedController child, stores the shared view context and announces itself on
 * the event bus. OnStart subscribes to the service's set, album and Ace Challenge events, and
 * OnStop unsubscribes. Each handler first loads remote assets for its tag, then shows a popup. On
 * some results it shares, starts the wild card or golden spin flow, or publishes reward events.
 * After every await the handler checks IsControllerAlive, so a controller stopped or disposed
 * mid-flow creates no more UI.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Autofac;
using Core;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.Settings;
using BRITEVEX.Shared.Collectibles.UI.NotificationPopups;
using BRITEVEX.SlotoCards.API.Events;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.API.Service;
using BRITEVEX.SlotoCards.API.Storage;
using BRITEVEX.SlotoCards.ChoosePackage.Command;
using BRITEVEX.SlotoCards.Model;
using BRITEVEX.SlotoCards.WildCard.Command;
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using BRITEVEX.TextResources;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using XLog;
using XLog.Queries;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCards.Controller
{
    public class CollectiblesNotifyController : UIControllerBase
    {
        public struct Parameters
        {
            /// <summary>
            /// Passed to CreateEx when OnInitialize builds the CardsReceivedController child.
            /// </summary>
            public ViewTypeToShow ViewType;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CollectiblesNotifyController));

        private readonly ICollectiblesService _collectiblesService;
        private readonly ICommandFactory _commandFactory;
        private readonly IBalanceUpdater _balance;
        private readonly ControllerFactory _controllerFactory;
        private readonly SlotoCardsUrlResolver _slotoCardsUrlResolver;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly ViewTypeToShow _viewType;
        private readonly ICollectiblesNotifyViewContextStorage _viewContextStorage;
        private readonly IGamerSettings _gamerSettings;
        private readonly GenericCommandProxy _commandProxy;

        /// <summary>
        /// Built and added as a child in OnInitialize and removed in OnDispose, so it shares this
        /// controller's lifetime.
        /// </summary>
        private CardsReceivedController _cardsReceivedController;

        public CollectiblesNotifyController(Parameters parameters,
                                            UIFactory uiFactory,
                                            ICollectiblesService collectiblesService,
                                            ICommandFactory commandFactory,
                                            IOverlayFactory overlayFactory,
                                            IBalanceUpdater balance,
                                            ControllerFactory controllerFactory,
                                            SlotoCardsUrlResolver slotoCardsUrlResolver,
                                            IEventBusPublisher eventBusPublisher,
                                            IRemoteAssetsHandler remoteAssetsHandler,
                                            ICollectiblesNotifyViewContextStorage viewContextStorage,
                                            IGamerSettings gamerSettings,
                                            GenericCommandProxy commandProxy) : base(uiFactory, overlayFactory)
        {
            _viewType = parameters.ViewType;
            _collectiblesService = collectiblesService;
            _commandFactory = commandFactory;
            _balance = balance;
            _controllerFactory = controllerFactory;
            _slotoCardsUrlResolver = slotoCardsUrlResolver;
            _remoteAssetsHandler = remoteAssetsHandler;
            _viewContextStorage = viewContextStorage;
            _eventBusPublisher = eventBusPublisher;
            _gamerSettings = gamerSettings;
            _commandProxy = commandProxy;
        }

        public override bool HasFastInitialization => true;

        /// <summary>
        /// Shows the maintenance popup with the config-error text. OnAlbumFinished uses it when the
        /// album cover images cannot be prepared.
        /// </summary>
        public Task ShowMaintanancePopup()
        {
            return this.CreateAndShowPopup(
                OverlayFactory,
                () => UIFactory.CreateAndInitialize<UnderMaintenancePopup>()
                               .WithTitle(AppResources.TitleSorry)
                               .WithText(AppResources.SlotoCards_ErrorConfig_Line2, AppResources.SlotoCards_ErrorConfig_Line3)
            );
        }

        protected override void OnInitialize()
        {
            // The child gets this controller's ViewContext, so its popups use the same view
            // context as the notifications shown here.
            _cardsReceivedController = _controllerFactory.CreateEx<CardsReceivedController>(_viewType)
                .WithContext(ViewContext)
                .Build();
            AddController(_cardsReceivedController);

            // Puts this controller's ViewContext into the shared storage before the initialized
            // event below is published.
            _viewContextStorage.ViewContext.Set(ViewContext);

            // Published last, so a listener reacting to it can already read the stored view
            // context.
            _eventBusPublisher.PublishSimple("BRITEVEX.SlotoCards", "SlotoCardsNotifyControllerInitialized");
        }

        protected override void OnStart()
        {
            // Хак чтобы отображались поп-апы с оповещением о завершении и сборке коллекций.
            _collectiblesService.IsShowMessageImmediatly = true;

            // Handlers are attached on start and detached in OnStop, so service events raised
            // while stopped show nothing here.
            Subscribe();
        }

        protected override void OnStop()
        {
            UnSubscribe();
        }

        protected override void OnDispose()
        {
            RemoveController(_cardsReceivedController);
        }

        // method in sync void to subscribe
        private async void OnFreeGoldenSpinReceived()
        {
            await FreeGoldenSpinReceivedPopup();
        }

        /// <summary>
        /// Downloads the golden_bonus_finish_popup assets first; if that fails it logs and gives
        /// up, so no popup is created.
        /// </summary>
        private async Task FreeGoldenSpinReceivedPopup()
        {
            if (!await this.RequestAndWait(_remoteAssetsHandler, "golden_bonus_finish_popup"))
            {
                Log.Error("Failed to download assets with tag golden_bonus_finish_popup, indication is not created");
                return;
            }
            
            // The download can outlast the controller, so nothing is shown once it is no longer
            // alive.
            if(!IsControllerAlive) return;
            
            await this.CreateAndShowPopup(OverlayFactory, CreateAndConfigureGoldenSpinPopup);
        }

        private GoldenBonusFinishPopup CreateAndConfigureGoldenSpinPopup()
        {
            var popup = UIFactory.CreateAndInitialize<GoldenBonusFinishPopup>();
            // The click handler only publishes the StartGoldenMegaBonus event; this controller
            // does not start the bonus itself.
            popup.StartGoldenSpinClicked += OnStartGoldenSpinClicked;

            return popup;
        }

        private void OnStartGoldenSpinClicked()
        {
            _eventBusPublisher.PublishSimple("BRITEVEX.Shared:UserBonuses", "StartGoldenMegaBonus");
        }

        /// <summary>
        /// Handles a finished card set for albums below SlotoCardsV2Settings.MinimumSupportedAlbum.
        /// An album id equal to that minimum already returns without a popup.
        /// </summary>
        private async void OnCardSetFinished(SetFinishedEventArgs eventArgs)
        {
            //Подарки за сет слотокарт отключены в версии выше второй.
            if (eventArgs.SetModel.AlbumId >= SlotoCardsV2Settings.MinimumSupportedAlbum) return;
            
            bool value = await LoadCollectiblesAssets();
            if (!IsControllerAlive || !value) return;
            
            Log.Debug(LogCategory.Feature | LogCategory.Api, "Showing SetCompletePopup popup");
            long bonus = eventArgs.Info.bonusValue;
            // Puzzle sets, as judged by CollectiblesSettings.IsPuzzleSet on the set id, get the
            // Puzzle layout; every other set gets Standart.
            var popupType = CollectiblesSettings.IsPuzzleSet(eventArgs.SetModel.Id)
                ? SetCompletePopupType.Puzzle
                : SetCompletePopupType.Standart;

            // Each time the popup's balance animator raises RunUpdateBalance, DecreaseDelta is
            // called with the set bonus and the animator's value. The share checkbox starts from
            // the gamer setting.
            var result =
                await this.CreateAndShowPopup(
                    OverlayFactory,
                    () => UIFactory.Create<SetCompletePopup, MultiSceneResourceAttribute>(true, popupType)
                        .WithShareCheckboxState(_gamerSettings.ShareCheckboxStateChecked)
                        .SetData(eventArgs.SetModel, bonus)
                        .Tap(c => c.BalanceIndicationAnimator.RunUpdateBalance += d => _balance.DecreaseDelta(bonus, d)),
                    showingBehavior: SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior());

            if (!IsControllerAlive) return;
            // Rewards, sharing and the wild card flow only run when the popup task completed. A
            // popup that did not complete ends the handler here.
            if (result.IsCompleted && eventArgs.SetModel != null)
            {
                // Golden spin and mini-game rewards are dispatched before sharing, so they do not
                // wait for the share command.
                CheckGoldenSpinReward(eventArgs.SetModel);
                PublishCollectMiniGameRewards(eventArgs.SetModel.BundleRewards);

                // The share payload carries the set id, name and the bonus formatted with comma
                // separators. For example, 1500000 becomes "1,500,000".
                if (result.Result == SharingPopupResult.Share)
                {
                    var sharing = new CollectiblesFinishSetSharing(eventArgs.SetModel.Id,
                                                                   eventArgs.SetModel.Name,
                                                                   eventArgs.Info.bonusValue.ToCommaSeparatedString());
                    
                    await _commandProxy.Execute(
                        "BRITEVEX.Sharing",
                        "Share",
                        new ShareParams(sharing, ViewContext, StopToken, RegistrationReminderTriggers.SharingAchievement));

                    // Sharing is awaited and can outlast the controller, so the branded wild card
                    // flow is skipped once it is gone.
                    if (!IsControllerAlive) return;
                }

                // Runs after any sharing has finished, with this controller passed to the command.
                if (eventArgs.SetModel.IsBranded)
                {
                    //Даём игроку выбрать пэкейдж за собранный вайлд кард
                    await _commandFactory.Get<RunSlotoCardsWildCardFlowCommand>().Execute(this);
                }
            }
        }

        /// <summary>
        /// Publishes SlotoCardsChoosePackage at most once, however many rewards match. Rewards of
        /// CoinsBundle3, CollectRandomCardAndPackage and CollectRandomCardAndPackage give one
        /// publish, and rewards with none of that SKU give none.
        /// </summary>
        private void PublishCollectMiniGameRewards(SlotoCardsBundleReward[] bundleRewards)
        {
            var rewardBundleConditions =
                bundleRewards.Where(_ => _.SkuId == (int) SlotoCardsSkuId.CollectRandomCardAndPackage).ToArray().Any();

            if (rewardBundleConditions)
            {
                _eventBusPublisher.PublishSimple("BRITEVEX.SlotoCards", "SlotoCardsChoosePackage");
            }
        }

        /// <summary>
        /// Starts one golden spin popup flow for each matching reward, so two
        /// FreeTurnGoldenSlotomachine entries start two flows.
        /// </summary>
        private void CheckGoldenSpinReward(SetModel setModel)
        {
            foreach (var reward in setModel.BundleRewards)
            {
                if (reward.SkuId == (int) SlotoCardsSkuId.FreeTurnGoldenSlotomachine)
                    OnFreeGoldenSpinReceived();
            }
        }

        /// <summary>
        /// Order matters here: assets, popup creation, cover preparation, showing, then the reward
        /// update. Each await is followed by an alive check.
        /// </summary>
        private async void OnAlbumFinished(AlbumFinishedEventArgs eventArgs)
        {
            Log.Debug(LogCategory.Feature | LogCategory.Api, "Showing AlbumCompletePopup popup");

            bool value = await LoadCollectiblesAssets();
            if (!IsControllerAlive || !value) return;

            var popup = CreateAlbumCompletePopup(eventArgs);
            // The coin fly animation starts from the popup's CoinIcon node whenever the popup
            // raises CoinsAnimAction.
            popup.CoinsAnimAction += () =>
            {
                _eventBusPublisher.Publish<CoinsFlyAnimationSettings>(
                    "BRITEVEX.Arena:Coins",
                    "StartCoinsAnimation",
                    CoinsFlyAnimationSettingsFactory.DefaultFromNode(popup.CoinIcon)
                );
            };

            // If the cover images cannot be prepared, the album popup is never shown. A
            // maintenance popup is shown instead and album rewards are not updated.
            var result = await PrepareAlbumCompletePopupCovers(popup, eventArgs);
            if (!IsControllerAlive || !result)
            {
                Log.Error("Album cover image not download.");
                await ShowMaintanancePopup();
                return;
            }

            // Rewards are updated only after the popup and any sharing have finished.
            await ShowAlbumCompletePopup(eventArgs, popup);

            if (IsControllerAlive)
            {
                UpdateAlbumRewards(eventArgs.AlbumModel);
            }
        }

        /// <summary>
        /// Only albums below the V2 minimum get the Ace Challenge complete popup. Newer albums are
        /// ignored here.
        /// </summary>
        private async void OnAceChallengeFinished(AceChallengeCompletedEventArgs eventArgs)
        {
            if (eventArgs.AlbumModel.Id < SlotoCardsV2Settings.MinimumSupportedAlbum)
            {
                bool value = await LoadAceChallengesAssets();
                if (!IsControllerAlive || !value) return;

                Log.Debug(LogCategory.Feature | LogCategory.Api, "Showing AceChallengeCompletePopup popup");

                // Полупрозрачный фон, во всплывающих уведомлениях для пользователей после успешного завершения Ace Challenge.
                await this.CreateAndShowPopup(
                    OverlayFactory,
                    () => CreateAceChallengeCompletePopup(eventArgs),
                    showingBehavior: SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.DefaultShowingBehavior());
            }
        }

        /// <summary>
        /// For albums below the V2 minimum, a child AceChallengeProgressController is created for
        /// the album once the Ace Challenge assets are loaded.
        /// </summary>
        private async void OnAceChallengeProgressed(AlbumModel albumModel)
        {
            if (albumModel.Id < SlotoCardsV2Settings.MinimumSupportedAlbum)
            {
                bool value = await LoadAceChallengesAssets();
                if (!IsControllerAlive || !value) return;

                await this.CreateAndAddController(_controllerFactory,
                    OverlayFactory,
                    cf => cf.CreateEx<AceChallengeProgressController>(albumModel));
            }
        }

        private AceChallengeCompletePopup CreateAceChallengeCompletePopup(AceChallengeCompletedEventArgs eventArgs)
        {
            // Albums whose id is at least the first collection's third album id get the
            // BackWithAlbumsInShelf layout. Earlier ones get Normal.
            var mode = eventArgs.AlbumModel.Id >= CollectiblesSettings.FirstCollection.ThirdAlbum.Id
                ? AceChallengeCompletePopupType.BackWithAlbumsInShelf
                : AceChallengeCompletePopupType.Normal;

            return UIFactory.Create<AceChallengeCompletePopup, MultiSceneResourceAttribute>(true, mode);
        }

        private AlbumCompletePopup CreateAlbumCompletePopup(AlbumFinishedEventArgs eventArgs)
        {
            // The overlay from OverlayFactory.Show is held while the popup is created and is
            // disposed when the block ends.
            using (OverlayFactory.Show(ViewContext))
            {
                return UIFactory.CreateAndInitialize<AlbumCompletePopup>()
                    .WithAmount(eventArgs.Info.bonusValue)
                    .WithAdditionalText(string.Empty)
                    .WithShareCheckboxState(_gamerSettings.ShareCheckboxStateChecked)
                    .Tap(c => c.BalanceIndicationAnimator.RunUpdateBalance += d => _balance.DecreaseDelta(eventArgs.Info.bonusValue, d));
            }
        }

        /// <summary>
        /// Both cover URLs come from the album's BackgroundAndCoverUrlTemplate. The overlay stays
        /// up until PrepareCoverImages finishes and returns its success flag.
        /// </summary>
        private async Task<bool> PrepareAlbumCompletePopupCovers(AlbumCompletePopup popup, AlbumFinishedEventArgs eventArgs)
        {
            using (OverlayFactory.Show(ViewContext))
            {
                var closingInsideCoverUrl = _slotoCardsUrlResolver
                    .GetClosingInsideCoverOfAlbum(eventArgs.AlbumModel.BackgroundAndCoverUrlTemplate);

                var closingOutsideCoverOfAlbum = _slotoCardsUrlResolver
                    .GetClosingOutsideCoverOfAlbum(eventArgs.AlbumModel.BackgroundAndCoverUrlTemplate);

                return await popup.PrepareCoverImages(closingInsideCoverUrl, closingOutsideCoverOfAlbum);
            }
        }

        private async Task ShowAlbumCompletePopup(AlbumFinishedEventArgs eventArgs, AlbumCompletePopup popup)
        {
            // The popup already exists, so the factory lambda only returns it. Sharing needs the
            // popup task to complete with the Share result.
            var result = await this.CreateAndShowPopup<SharingPopupResult, AbstractNode>(OverlayFactory, () => popup, showingBehavior: SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.NullShowingBehavior());

            if (IsControllerAlive && result.IsCompleted && result.Result == SharingPopupResult.Share)
            {
                // The album share payload carries the album id and the comma-formatted bonus, but
                // no name.
                var sharing = new CollectiblesFinishAlbumSharing(eventArgs.AlbumModel.Id,
                                                                 eventArgs.Info.bonusValue.ToCommaSeparatedString());

                await _commandProxy.Execute(
                    "BRITEVEX.Sharing",
                    "Share",
                    new ShareParams(sharing, ViewContext, StopToken, RegistrationReminderTriggers.SharingAchievement));
            }
        }

        /// <summary>
        /// Publishes CollectiblesAlbumFinished only when both checks hold. The album must be the
        /// first collection's third album, and it must have a CoinsBundle3 reward.
        /// </summary>
        private void UpdateAlbumRewards(AlbumModel album)
        {
            bool isCoinsRewardAlbum = CollectiblesSettings.FirstCollection.ThirdAlbum.IsThisAlbum(album.Id);

            var isSkuRewardAlbum = album.FindReward((int)SlotoCardsSkuId.CoinsBundle3) != null;

            if (isCoinsRewardAlbum && isSkuRewardAlbum)
            {
                _eventBusPublisher.PublishSimple("BRITEVEX.SlotoCards", "CollectiblesAlbumFinished");
            }
        }

        /// <summary>
        /// Protected so a subclass whose OnStart replaces this one can still attach the same
        /// handlers.
        /// </summary>
        protected void Subscribe()
        {
            _collectiblesService.CardSetFinished += OnCardSetFinished;
            _collectiblesService.AlbumFinished += OnAlbumFinished;
            _collectiblesService.AceChalengeFinished += OnAceChallengeFinished;
            _collectiblesService.AceChallengeProgressed += OnAceChallengeProgressed;
        }

        /// <summary>
        /// Detaches the same four method groups that Subscribe attaches, so the two must be kept in
        /// step.
        /// </summary>
        private void UnSubscribe()
        {
            _collectiblesService.CardSetFinished -= OnCardSetFinished;
            _collectiblesService.AlbumFinished -= OnAlbumFinished;
            _collectiblesService.AceChalengeFinished -= OnAceChallengeFinished;
            _collectiblesService.AceChallengeProgressed -= OnAceChallengeProgressed;
        }

        /// <summary>
        /// Passes StopToken to the request and logs on failure; callers stop their flow when it
        /// returns false.
        /// </summary>
        private async Task<bool> LoadCollectiblesAssets()
        {
            bool loaded = await _remoteAssetsHandler.RequestAndWait("collectibles_finish_popups", StopToken);

            if (!loaded)
            {
                Log.Error("Failed to load collectibles_finish_popups assets.");
            }

            return loaded;
        }

        /// <summary>
        /// Same pattern as LoadCollectiblesAssets, for the ace_challenge_complete tag.
        /// </summary>
        private async Task<bool> LoadAceChallengesAssets()
        {
            bool loaded = await _remoteAssetsHandler.RequestAndWait("ace_challenge_complete", StopToken);

            if (!loaded)
            {
                Log.Error("Failed to load ace_challenge_complete assets.");
            }

            return loaded;
        }
    }
}
