/*
 * Reacts to granted cards either with an in-game notification that can lead to a received-cards
 * popup, or with that popup directly, depending on the view type fixed at construction. It listens
 * to the collectibles service's CardsReceived event only between start and stop. The popup path
 * loads remote assets and texts, fetches bingo card data through a command, then builds and
 * configures the popup. It then acts on the result flags the popup returns: sharing, opening the
 * gallery or opening the ace set. After the display path finishes, the IDs of cards that were not
 * new are published on the event bus.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core;
using EventBus;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InGameNotifications.API.Model;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API.Model.Battle;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.UI.NotificationPopups;
using BRITEVEX.SlotoCards.API.Events;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.API.Service;
using BRITEVEX.SlotoCards.Command;
using BRITEVEX.SlotoCards.Model;
using BRITEVEX.SlotoCardsBingo.API;
using BRITEVEX.SlotoCardsBingo.API.Model;
using XLog;

namespace BRITEVEX.SlotoCards.Controller
{
    public class CardsReceivedController : UIControllerBase
    {
        private readonly ICollectiblesService _collectiblesService;
        /// <summary>
        /// Chooses the notification path or the direct popup path. Any other value shows nothing,
        /// but the duplicate-card publish still runs.
        /// </summary>
        private readonly ViewTypeToShow _viewTypeToShow;
        private readonly IGamerSettings _gamerSettings;
        private readonly IInGameNotificationsRepositoryProducer _inGameNotificationsRepositoryProducer;
        private readonly ICommandFactory _commandFactory;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IPelveLiaReceiveTextsProvider _pelveLiaReceiveTextsProvider;
        private readonly IEventBusPublisher _eventBusPublisher;
    
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedController));
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;

        public CardsReceivedController(UIFactory uiFactory, IOverlayFactory overlayFactory, ICollectiblesService collectiblesService,
            ViewTypeToShow viewType, IGamerSettings gamerSettings,
            IInGameNotificationsRepositoryProducer inGameNotificationsRepositoryProducer,
            ICommandFactory commandFactory, GenericCommandProxy commandProxy, IPelveLiaReceiveTextsProvider pelveLiaReceiveTextsProvider,
            IEventBusPublisher eventBusPublisher, IRemoteAssetsHandler remoteAssetsHandler)
            : base(uiFactory, overlayFactory)
        {
            _collectiblesService = collectiblesService;
            _viewTypeToShow = viewType;
            _gamerSettings = gamerSettings;
            _inGameNotificationsRepositoryProducer = inGameNotificationsRepositoryProducer;
            _commandFactory = commandFactory;
            _commandProxy = commandProxy;
            _pelveLiaReceiveTextsProvider = pelveLiaReceiveTextsProvider;
            _eventBusPublisher = eventBusPublisher;
            _remoteAssetsHandler = remoteAssetsHandler;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            Subscribe();
        }

        protected override void OnStop()
        {
            UnSubscribe();
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// An async void event handler that awaits the whole flow, so each received batch is
        /// handled from notification through popup follow-ups before the duplicate IDs are
        /// published.
        /// </summary>
        private async void OnCardsReceived(CardsReceivedEventArgs eventArgs)
        {
            await HandleCardsReceived(eventArgs);
        }

        private async Task HandleCardsReceived(CardsReceivedEventArgs eventArgs)
        {
            if (_viewTypeToShow == ViewTypeToShow.Notification)
            {
                await ShowCardsReceivedNotification(eventArgs);
            }
            else if (_viewTypeToShow == ViewTypeToShow.Popup)
            {
                await ShowCardsReceivedPopup(eventArgs);
            }

            // Runs once the chosen path returns, by whatever exit: popup closed, assets not
            // loaded, controller stopped or notification dismissed.
            NotifyAboutReceivedDuplicatedCards(eventArgs);
        }

        private void NotifyAboutReceivedDuplicatedCards(CardsReceivedEventArgs eventArgs)
        {
            // Example: cards A (new), B, B and C (not new) give [B, C]. Distinct keeps each
            // repeated ID once.
            var cardIds = eventArgs.CardModels
                .Where(card => !card.IsNew)
                .Select(card => card.Id)
                .Distinct()
                .ToArray();

            // Nothing is published when every received card is new.
            if (cardIds.Length != 0)
            {
                _eventBusPublisher.Publish("BRITEVEX.SlotoCards", "CardsReceivedWasShown", cardIds);
            }
        }

        private async Task ShowCardsReceivedNotification(CardsReceivedEventArgs eventArgs)
        {
            // The title counts every card in the batch, duplicates included.
            int cardCount = eventArgs.CardModels.Length;
            var model = new InGameNotificationModel { ValueInTitle = cardCount, Type = InGameNotificationType.CollectibleReceived };
            
            var result = await _inGameNotificationsRepositoryProducer.AddToQueueAndWait(model);

            // The popup only follows when the player opened the notification and the controller is
            // still running. Any other result ends the flow here.
            if (IsControllerAlive && result == InGameNotificationResult.Open)
            {
                await ShowCardsReceivedPopup(eventArgs);
            }
        }

        private async Task ShowCardsReceivedPopup(CardsReceivedEventArgs eventArgs)
        {
            Log.Debug(LogCategory.Feature | LogCategory.Api, "Showing ReceivedPackagePopup popup. MessageId = " + eventArgs.MessageId);
            
            // Assets and trigger texts are both awaited before the check, so the texts are cached
            // even when the assets fail to load.
            bool popupAssetsLoaded = await _remoteAssetsHandler.RequestAndWait("pelvelia_received", StopToken);
            
            await _pelveLiaReceiveTextsProvider.CacheTriggerTexts();
            // Each await can outlive the controller, so liveness is checked again after each step
            // that follows.
            if (!popupAssetsLoaded || !IsControllerAlive)
            {
                return;
            }

            // The result is cast with "as", so a null or differently typed result becomes null.
            // ConfigureBingoIndication then leaves the cards unchanged.
            var bingoCardsProvider =
                await _commandProxy.Execute(
                    "BRITEVEX.SlotoCardsBingo", "GetBingoCards",
                    Unit.Nothing) as IBingoCardsProvider;
                        
            if (!IsControllerAlive)
            {
                return;
            }

            var result = await this.CreateAndShowPopup<NotificationResultPopup, AbstractNode>(OverlayFactory,
                () => CreateAndConfigureReceivedPackagePopup(eventArgs, bingoCardsProvider),
                showingBehavior: new SF.Common.UI.ViewContext.GenericShowingBehavior<AbstractNode>
                {
                    Flags = SF.Common.UI.ViewContext.ShowingBehaviorOptions.ImmediateDisplayHiding
                });
            // When the show did not complete, none of the follow-up actions run.
            if (!IsControllerAlive || !result.IsCompleted)
            {
                return;
            }

            // The result is a flag set, so several actions can be requested at once. Sharing runs
            // first, then the album opening.
            bool showSharePopup = (result.Result & NotificationResultPopup.ShareAndClose) ==
                                  NotificationResultPopup.ShareAndClose;
            bool isOpenGalleryResult = (result.Result & NotificationResultPopup.Gallery) ==
                                       NotificationResultPopup.Gallery;
            bool isOpenAceSetResult = (result.Result & NotificationResultPopup.OpenAceSet) ==
                                      NotificationResultPopup.OpenAceSet;

            if (showSharePopup)
            {
                var sharing = new CollectiblesReceiveCardsSharing(eventArgs.CardModels.Length);

                await _commandProxy.Execute(
                    "BRITEVEX.Sharing",
                    "Share",
                    new ShareParams(
                        sharing,
                        ViewContext,
                        StopToken,
                        RegistrationReminderTriggers.ItemSharing)
                );
            }
            // Liveness is checked again because sharing was awaited. When both flags are set, the
            // ace set wins over the gallery.
            if (IsControllerAlive && (isOpenGalleryResult || isOpenAceSetResult))
            {
                CollectiblesOpenAlbumSetting openSetting = isOpenAceSetResult
                    ? CollectiblesOpenAlbumSetting.ToAceSet(eventArgs.CardModels, CollectiblesOpenAlbumSource.CardsReceived)
                    : CollectiblesOpenAlbumSetting.ToGallery(CollectiblesOpenAlbumSource.CardsReceived);

                // The affected album IDs from the event are attached to whichever open setting was
                // chosen.
                await _commandFactory.Get<OpenSlotoCardsRootCommand>().Execute(this,
                    openSetting.WithAffectedAlbums(eventArgs.AffectedAlbumIds));
            }
        }

        private ReceivedPackagePopup CreateAndConfigureReceivedPackagePopup(CardsReceivedEventArgs eventArgs, IBingoCardsProvider bingoCardsProvider)
        {
            CardModel[] cardModels = eventArgs.CardModels;

            // Bingo marks are applied for every trigger except these two.
            if (eventArgs.TriggerType != "CLANS_TRADING" && eventArgs.TriggerType != "MERGE")
            {
                ConfigureBingoIndication(cardModels, bingoCardsProvider);
            }

            bool containsAceCard = cardModels.Any(card => card.IsAceCard);

            // Passed to UIFactory.Create as the variation: 1 when any card is an ace, otherwise 0.
            int variation = 0;
            if (containsAceCard)
            {
                variation = 1;
            }

            // A package counts as special when it holds an ace or comes from a payment or
            // tutorial-finish trigger; see IsSpecialPackage.
            bool specialPackage = IsSpecialPackage(eventArgs);

            var popup = UIFactory.Create<ReceivedPackagePopup, MultiSceneResourceAttribute>(true, variation);

            if (specialPackage)
            {
                popup.WithPackage();
            }

          
            // The share checkbox starts from the state stored in gamer settings.
            popup = popup.WithTriggerType(eventArgs.TriggerType)
                .WithModel(cardModels, eventArgs.AutoClose)
                .WithShareValueHolder(_gamerSettings.ShareCheckboxStateChecked)
                .WithMessageId(eventArgs.MessageId);

            // The animation is started here, before the popup is handed back to be shown.
            popup.StartAnimation();

            return popup;
        }

        private void ConfigureBingoIndication(CardModel[] cardModels, IBingoCardsProvider bingoCardsProvider)
        {
            // Any missing input makes this a no-op, so the cards keep their current indication.
            if (cardModels == null || bingoCardsProvider == null || bingoCardsProvider.BingoCards == null)
            {
                return;
            }

            foreach (var cardModel in cardModels)
            {
                // Only the first entry with a matching card ID is used. Cards with no entry keep
                // their current indication.
                var bingoCardInfo = bingoCardsProvider.BingoCards.FirstOrDefault(c => c.CardId == cardModel.Id);
                if (bingoCardInfo != null)
                {
                    // Status AB gives no indication and any other status gives Bingo. This writes
                    // into the event's card models, which the popup receives afterwards.
                    cardModel.BingoIndicationType = bingoCardInfo.Status == BingoCardStatus.AB
                        ? BingoCardIndicationType.None
                        : BingoCardIndicationType.Bingo;
                }
            }
        }

        private void Subscribe()
        {
            _collectiblesService.CardsReceived += OnCardsReceived;
        }

        private void UnSubscribe()
        {
            _collectiblesService.CardsReceived -= OnCardsReceived;
        }
        
        /// <summary>
        /// Example: a PAYMENT trigger without aces gives true, and CLANS_TRADING without aces gives
        /// false. Trigger strings must match the enum member names exactly.
        /// </summary>
        private static bool IsSpecialPackage(CardsReceivedEventArgs eventArgs)
        {
            bool containsAceCard = eventArgs.CardModels.Any(card => card.IsAceCard);
            bool isFinishTutorial = eventArgs.TriggerType == nameof(TriggerType.FINISH_TUTORIAL);

            return containsAceCard || eventArgs.TriggerType == nameof(TriggerType.PAYMENT) || isFinishTutorial;
        }
    }
}
