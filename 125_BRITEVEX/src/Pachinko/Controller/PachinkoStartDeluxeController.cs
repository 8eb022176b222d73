/*
 * Runs the offer flow for a deluxe pachinko game and completes with true only when a payment
 * reports Success. OnStart runs two phases through RunTasks, sharing one cancellation source
 * linked to StopToken. Under a loading overlay it checks the segment, loads the payment page,
 * fetches the deluxe preview and loads the reward assets, and any failing step cancels the source
 * and ends the flow with false. Then it zooms the board out, plays the deluxe preview and shows
 * the purchase popup, followed by an are-you-sure popup if nothing was bought. A buy click on
 * either popup runs the payment and closes that popup on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using InAppPurchases;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ExtraBenefitsBox.Api.Events;
using BRITEVEX.Payments.API.Constants;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Pachinko.Analytics;
using BRITEVEX.Pachinko.API.Dto;
using BRITEVEX.Pachinko.Command;
using BRITEVEX.Pachinko.Command.Startup;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View;
using BRITEVEX.Pachinko.View.Popups;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Commands;
using XLog;
using XLog.Util;

namespace BRITEVEX.Pachinko.Controller
{
    public class PachinkoStartDeluxeController :
        ControllerWithResultBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PachinkoStartDeluxeController");

        private readonly PachinkoService _pachinkoService;
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly IPaymentSystem _paymentSystem;
        private readonly IPaymentFlow _paymentFlow;
        private readonly IPaymentPopups _paymentPopups;
        private readonly UIFactory _uiFactory;
        private readonly IOverlayFactoryWithText _overlayFactory;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly ICommandFactory _commandFactory;
        private readonly PachinkoEventStreamService _eventStreamService;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IPachinkoBucketsConfigStorage _bucketsConfigStorage;

        private PaymentPageTemplateModel _pageTemplateModel;
        /// <summary>
        /// Starts as Canceled so the flow completes with false unless a payment later reports
        /// Success.
        /// </summary>
        private PaymentFlowStatus _paymentFlowStatus = PaymentFlowStatus.Canceled;
        /// <summary>
        /// Reset to None each time a popup is shown, and updated only when a payment result carries
        /// a payment.
        /// </summary>
        private VerifyStatus _paymentVerifyStatus = VerifyStatus.NotVerified;
        private PachinkoViews _pachinkoViews;
        private PaymentPageType _paymentPageType;
        private PachinkoGameModel _deluxeGamePreview;
        /// <summary>
        /// Holds the popup currently shown by ShowPaymentPopup, or null; ProcessPayment closes it
        /// after a successful or verified payment.
        /// </summary>
        private PopupV3<Unit> _currentPopup;

        private string _dialogName;
        private string _boardId;

        public PachinkoStartDeluxeController(
            PachinkoService pachinkoService,
            IPaymentPageTemplateService paymentPageTemplateService,
            IPaymentSystem paymentSystem,
            IPaymentFlow paymentFlow,
            IPaymentPopups paymentPopups,
            UIFactory uiFactory,
            IOverlayFactoryWithText overlayFactory,
            IEventBusPublisher eventBusPublisher,
            ICommandFactory commandFactory,
            PachinkoEventStreamService eventStreamService,
            IRemoteAssetsHandler remoteAssetsHandler,
            IPachinkoBucketsConfigStorage bucketsConfigStorage)
        {
            _pachinkoService = pachinkoService;
            _paymentPageTemplateService = paymentPageTemplateService;
            _paymentSystem = paymentSystem;
            _paymentFlow = paymentFlow;
            _paymentPopups = paymentPopups;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _eventBusPublisher = eventBusPublisher;
            _commandFactory = commandFactory;
            _eventStreamService = eventStreamService;
            _remoteAssetsHandler = remoteAssetsHandler;
            _bucketsConfigStorage = bucketsConfigStorage;
        }

        /// <summary>
        /// Must be called before the controller starts, because the loading steps read the dialog
        /// name, the page type and the board id. Any boardType other than "pachinko-classic"
        /// selects the heat dialog name and the heat preview page type.
        /// </summary>
        public void SetupPachinkoData(PachinkoViews views, string boardType, string boardId)
        {
            _pachinkoViews = views;
            _dialogName = boardType == "pachinko-classic" ? "BallinkoBuyDeluxePopup" : "BallinkoHeatBuyDeluxePopup";
            _paymentPageType = boardType == "pachinko-classic"
                ? PaymentPageType.PachinkoClassicDeluxePreview
                : PaymentPageType.PachinkoHeatDeluxePreview;
            _boardId = boardId;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            // Cancelling this source stops the flow without cancelling StopToken, while stopping
            // the controller cancels this source through the link.
            CancellationTokenSource flowCancellation = CancellationTokenSource.CreateLinkedTokenSource(StopToken);
            // The overlay covers only the loading phase and is removed before the board animation
            // and the popups start.
            using (_overlayFactory.Show(ViewContext))
            {
                // The order matters, because GetPachinkoPreviewData reads the page that
                // LoadPaymentPage stores.
                await RunTasks
                (
                    new Func<CancellationTokenSource, Task>[]
                    {
                        CheckSegment,
                        LoadPaymentPage,
                        GetPachinkoPreviewData,
                        LoadAssets
                    },
                    flowCancellation
                );
            }
            // This is set either by a failed loading step or by the controller being stopped.
            if (flowCancellation.IsCancellationRequested)
            {
                flowCancellation.Dispose();
                Complete(false);
                return;
            }

            // If the flow is cancelled part-way through this phase, the remaining steps are
            // skipped. The result then still comes from _paymentFlowStatus, which stays Canceled
            // unless a payment succeeded.
            await RunTasks
            (
                new Func<CancellationTokenSource, Task>[]
                {
                    ZoomOutPachinkoView,
                    ChangeToDeluxeView,
                    ShowDeluxePaymentPopups
                },
                flowCancellation
            );

            flowCancellation.Dispose();
            Complete(_paymentFlowStatus == PaymentFlowStatus.Success);
        }

        /// <summary>
        /// Creates the classic or the heat purchase popup according to the preview's board type and
        /// shows it. The are-you-sure popup follows when the first popup closed without a
        /// successful or verified payment.
        /// </summary>
        private async Task ShowDeluxePaymentPopups(CancellationTokenSource cancellationToken)
        {
            PachinkoBuyDeluxePopupBase purchasePopup;
            if (_deluxeGamePreview.BoardType == "pachinko-classic")
            {
                purchasePopup = await _uiFactory.CreateAndInitializeAsync<PachinkoBuyDeluxePopup>
                (
                    cancellationToken: cancellationToken.Token
                );
            }
            else
            {
                purchasePopup = await PrepareHeatPopup(cancellationToken);
            }
            // A null popup means either that creation failed or that the heat page had no jackpot
            // ball benefit.
            if (purchasePopup == null || cancellationToken.IsCancellationRequested)
            {
                _eventStreamService.LogPurchaseImpressionFailed(_dialogName);
                Log.Info("Flow stopped");
                purchasePopup.DisposeIfNotNull();
                return;
            }
            _commandFactory.Get<PachinkoMakePurchasePopupLookLikePrasCommand>().Execute(purchasePopup,
                _deluxeGamePreview.NotDroppedBallsAmount);

            SetupExtraBenefitsBox(purchasePopup);
            // Tracks which popup the final result is logged against: the purchase popup, or the
            // are-you-sure popup once that is offered.
            string lastPopupName = _dialogName;
            await ShowPaymentPopup<PachinkoBuyDeluxePopupBase>(purchasePopup, lastPopupName);

            // ShowPaymentPopup resets both statuses each time it is called, so at this point they
            // reflect the purchase popup alone.
            if (_paymentFlowStatus != PaymentFlowStatus.Success && _paymentVerifyStatus != VerifyStatus.Verified && !cancellationToken.IsCancellationRequested)
            {
                lastPopupName = "BallinkoAreYouSureBuyPopup";
                // The purchase popup's failure is logged here, before the second chance, and
                // LogPaymentResult then logs the outcome of the last popup shown.
                _eventStreamService.LogFailedPurchase(SkuId.PachinkoClassicDeluxePack, _pageTemplateModel.FirstPaymentOption.Cost, _dialogName);
                await ShowAreYouSurePopup(_deluxeGamePreview.TotalCoinsReward);
            }

            LogPaymentResult(lastPopupName);
            // This pairs with the PaymentPopupOpened event sent in SetupExtraBenefitsBox. Both
            // events are skipped when the purchase popup could not be created.
            _eventBusPublisher.Publish("Payments.Popup", "PaymentPopupClosed", _paymentPageType);
        }

        /// <summary>
        /// Returns null when the page has no jackpot ball benefit, which the caller treats as a
        /// failed impression. In that case the created popup is disposed here.
        /// </summary>
        private async Task<PachinkoBuyDeluxePopupBase> PrepareHeatPopup(CancellationTokenSource cancellationToken)
        {
            PachinkoHeatBuyDeluxePopup popup = await _uiFactory.CreateAndInitializeAsync<PachinkoHeatBuyDeluxePopup>
            (
                cancellationToken: cancellationToken.Token
            );
            int jackpotBalls = GetJackpotPurchaseBallsAmount();
            if (jackpotBalls == -1)
            {
                popup.DisposeIfNotNull();
                return null;
            }
            await _commandFactory.Get<PachinkoHeatCustomizeBuyDeluxePopupCommand>().Execute(popup, _deluxeGamePreview, jackpotBalls, cancellationToken.Token);
            return popup;
        }

        /// <summary>
        /// Returns the Amount of the first main benefit whose SkuId is HeatJackpotBallset. It
        /// returns -1 when the page, its first option or its benefits are missing, or when no
        /// benefit matches.
        /// </summary>
        private int GetJackpotPurchaseBallsAmount()
        {
            PaymentPageTemplateBenefitModel[] benefits = _pageTemplateModel?.FirstPaymentOption?.MainBenefits;
            if (benefits == null || benefits.Length == 0)
            {
                return -1;
            }
            PaymentPageTemplateBenefitModel pachinkoJackpotBalls = benefits.FirstOrDefault(b => b.SkuId == SkuId.HeatJackpotBallset);
            if (pachinkoJackpotBalls == null)
            {
                return -1;
            }
            return pachinkoJackpotBalls.GetBenefitData<PaymentPageTemplateBenefitDataPachinkoJackpotBallsModel>().Amount;
        }

        /// <summary>
        /// Cancels the flow when the returned segments lack PachinkoBasic, or when the controller
        /// is no longer alive after the await.
        /// </summary>
        private async Task CheckSegment(CancellationTokenSource cancellationTokenSource)
        {
            GameFeature[] segments = await _commandFactory.Get<IGetSegmentIdsCommand>()
                .Execute(new[] { GameFeature.PachinkoBasic });
            if (!segments.Contains(GameFeature.PachinkoBasic)
                || !IsControllerAlive)
            {
                Log.Info($"Flow stopped: {IsControllerAlive}, feature enabled: {segments.Contains(GameFeature.PachinkoBasic)}");
                cancellationTokenSource.Cancel();
            }
        }

        private async Task LoadPaymentPage(CancellationTokenSource cancellationTokenSource)
        {
            // The transaction source is chosen by dialog name: the classic dialog maps to
            // PachinkoPack and the heat dialog to PachinkoJackpotPack.
            _eventStreamService.LogStartTransaction(_dialogName == "BallinkoBuyDeluxePopup"
                ? TransactionSourceType.PachinkoPack
                : TransactionSourceType.PachinkoJackpotPack);
            bool paymentPageAvailable = await PreparePurchaseInfo();
            if (!paymentPageAvailable || !IsControllerAlive)
            {
                _eventStreamService.LogPurchaseImpressionFailed(_dialogName);
                Log.Info($"Flow stopped: {IsControllerAlive}, payment page available {paymentPageAvailable}");
                cancellationTokenSource.Cancel();
            }
        }

        private async Task GetPachinkoPreviewData(CancellationTokenSource cancellationTokenSource)
        {
            // This needs the _pageTemplateModel stored by LoadPaymentPage, because the sku data
            // sent with the preview request comes from that page.
            object pachinkoSkuData = GetPachinkoSkuData();
            if (pachinkoSkuData == null)
            {
                _eventStreamService.LogPurchaseImpressionFailed(_dialogName);
                Log.Error("No pachinko sku in payment page");
                cancellationTokenSource.Cancel();
                return;
            }

            PachinkoGameModel previewGameConfig = await _pachinkoService.GetPreviewConfig(new PachinkoPreviewRequestDto()
            {
                skuData = pachinkoSkuData
            });
            // The preview is stored before the check so that later steps and popups read it. An
            // Empty model cancels the flow.
            _deluxeGamePreview = previewGameConfig;
            if (_deluxeGamePreview == PachinkoGameModel.Empty || !IsControllerAlive)
            {
                _eventStreamService.LogPurchaseImpressionFailed(_dialogName);
                Log.Info($"Flow stopped: {IsControllerAlive}, preview available: {_deluxeGamePreview != PachinkoGameModel.Empty}");
                cancellationTokenSource.Cancel();
                return;
            }
            // This runs only after the preview is known, because it needs the preview's board
            // type.
            await _commandFactory.Get<PachinkoUpdateBucketsConfigCommand>().Execute
            (
                _boardId,
                PachinkoGameMode.Deluxe,
                _deluxeGamePreview.BoardType,
                cancellationTokenSource.Token
            );
        }

        private async Task LoadAssets(CancellationTokenSource cancellationToken)
        {
            bool assetsReady = await _remoteAssetsHandler.RequestAndWait("PachinkoGameReward", cancellationToken.Token, _remoteAssetsHandler.DefaultDownloadTimeout);
            // If cancellation arrived during the wait, the source is already cancelled, so only
            // the failure is logged. A download that completed but failed cancels the source
            // below.
            if (cancellationToken.IsCancellationRequested)
            {
                _eventStreamService.LogPurchaseImpressionFailed(_dialogName);
                Log.Info("Canceled showing of deluxe payment page");
                return;
            }
            if (!assetsReady)
            {
                _eventStreamService.LogPurchaseImpressionFailed(_dialogName);
                Log.Error("Failed to load resources for deluxe payment page");
                cancellationToken.Cancel();
            }
        }

        private Task ZoomOutPachinkoView(CancellationTokenSource cancellationTokenSource)
        {
            return _pachinkoViews.GameView.WinZoomOut(cancellationTokenSource.Token);
        }

        /// <summary>
        /// Fills the bucket, reward and ball indicators from the preview and then plays it. The two
        /// view events are handled only while the preview runs.
        /// </summary>
        private async Task ChangeToDeluxeView(CancellationTokenSource cancellationTokenSource)
        {
            _pachinkoViews.BucketsPresenter.SetDeluxeBucketValues(_deluxeGamePreview);
            _pachinkoViews.RewardPresenter.SetReward(0);
            _pachinkoViews.BallsIndicationPresenter.SetGameStartData(_deluxeGamePreview);
            // UpdateRewardPins unsubscribes itself when first raised, so the pins refresh at most
            // once per preview. The removal after the preview covers the case where the event was
            // never raised.
            _pachinkoViews.GameView.RewardPinsHidden += UpdateRewardPins;
            _pachinkoViews.GameView.SocketColorChanged += UpdateSocketColor;
            _pachinkoViews.RewardPinsPresenter.Hide();
            await _pachinkoViews.GameView.StartDeluxePreview(StopToken);
            _pachinkoViews.GameView.RewardPinsHidden -= UpdateRewardPins;
            _pachinkoViews.GameView.SocketColorChanged -= UpdateSocketColor;
        }

        private void UpdateSocketColor(int socketIndex)
        {
            // Socket indices at or beyond the config length are ignored; with a five-entry config,
            // socket 5 keeps its current color.
            int[] bucketsConfig = _bucketsConfigStorage.GetBucketsConfig();
            if (socketIndex < bucketsConfig.Length)
            {
                _pachinkoViews.BucketsPresenter.SetBucketColor(socketIndex, bucketsConfig[socketIndex]);
            }
        }

        /// <summary>
        /// This is async void because it runs as an event handler. It redraws the pins from the
        /// preview's reward pins and game mode.
        /// </summary>
        private async void UpdateRewardPins()
        {
            _pachinkoViews.GameView.RewardPinsHidden -= UpdateRewardPins;
            _pachinkoViews.RewardPinsPresenter.HideRewardsOnPins();
            await _pachinkoViews.RewardPinsPresenter.UpdateRewardPins(_deluxeGamePreview.RewardPins, _deluxeGamePreview.GameMode, false, 0);
        }

        /// <summary>
        /// Returns false when the page or its first payment option is Empty, or when the controller
        /// stopped during the request. When it returns true, _pageTemplateModel holds the page that
        /// every later step reads.
        /// </summary>
        private async Task<bool> PreparePurchaseInfo()
        {
            _pageTemplateModel = await _paymentPageTemplateService.GetPaymentPage(new[]
            {
                _paymentPageType
            });
            if (_pageTemplateModel == PaymentPageTemplateModel.Empty ||
                _pageTemplateModel.FirstPaymentOption == PaymentPageTemplateOptionModel.Empty ||
                !IsControllerAlive)
            {
                Log.Error("Get payment page failed, PaymentPageTemplateModel is empty");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The overlay covers only the creation of the popup, which is then shown outside it. The
        /// board type picks the close transaction source that a buy from this popup reports.
        /// </summary>
        private async Task ShowAreYouSurePopup(double possibleReward)
        {
            PachinkoDeluxeAreYouSurePopup areYouSurePopup;
            using (_overlayFactory.Show(ViewContext))
            {
                areYouSurePopup = await _uiFactory.CreateAndInitializeAsync<PachinkoDeluxeAreYouSurePopup>(StopToken);
                if (areYouSurePopup != null && IsControllerAlive)
                {
                    areYouSurePopup.SetPossibleWin(possibleReward);
                    areYouSurePopup.SetTransactionSourceType(_deluxeGamePreview.BoardType == "pachinko-classic" ?
                        TransactionSourceType.PachinkoPackClose : TransactionSourceType.PachinkoJackpotPackClose);
                }
            }
            if (areYouSurePopup != null && IsControllerAlive)
            {
                await ShowPaymentPopup<PachinkoDeluxeAreYouSurePopup>
                (
                    areYouSurePopup,
                    "BallinkoAreYouSureBuyPopup"
                );
            }
        }

        /// <summary>
        /// Announces that the popup opened and hands the popup's benefits container to the extra
        /// benefits box. It reads the first card of the first card holder, so the page needs at
        /// least one of each, or the indexing throws.
        /// </summary>
        private void SetupExtraBenefitsBox(PachinkoBuyDeluxePopupBase purchasePopup)
        {
            _eventBusPublisher.Publish("Payments.Popup", "PaymentPopupOpened", _paymentPageType);
            _eventBusPublisher.Publish("ExtraBenefitsBox", "ExtraBenefitsBox.SetExtraBenefitsOnView", new SetExtraBenefitsBoxEventData()
            {
                Container = purchasePopup.ExtraBenefitsBoxContainer,
                AssetId = _pageTemplateModel.DynamicUi.AssetId,
                Benefits = _pageTemplateModel.CardHolders[0].Cards[0].Benefits,
                PaymentPageType = _paymentPageType
            });
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Shows a popup until it closes, routing its buy clicks to OnBuyClicked. Both statuses are
        /// reset first, so afterwards they describe only purchases made from this popup.
        /// </summary>
        private async Task ShowPaymentPopup<T>(T popup, string popupName)
            where T : PopupV3<Unit>, IPachinkoDeluxePurchasePopup
        {
            _paymentFlowStatus = PaymentFlowStatus.Canceled;
            _paymentVerifyStatus = VerifyStatus.None;
            popup.BuyClicked += OnBuyClicked;
            popup.SetPrice(_pageTemplateModel.FirstPaymentOption);
            popup.SetBuyButton(_pageTemplateModel.FirstPaymentOption.CanBePurchaseWithSlotoBucks);
            _currentPopup = popup;
            using (IViewContext viewContext = ViewContext.CreateChild(StopToken))
            {
                _eventStreamService.LogImpressionSuccess(SkuId.PachinkoClassicDeluxePack, _pageTemplateModel.FirstPaymentOption.Cost, popupName);
                // This is awaited until the popup finishes showing; ProcessPayment can close it
                // early through _currentPopup.
                await this.ShowPopup(popup, viewContext, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.NullShowingBehavior());
            }
            // Cleared so that a payment finishing after the popup closed does not try to close it
            // again.
            _currentPopup = null;
            popup.BuyClicked -= OnBuyClicked;
        }

        /// <summary>
        /// This is async void because it runs as an event handler. The overlay stays up for the
        /// whole payment, and its purchase-in-progress text is delayed by 3000 ms.
        /// </summary>
        private async void OnBuyClicked(TransactionSourceType transactionSource)
        {
            using (_overlayFactory
                .WithPurchaseInProcessText(textDelayMs: 3000)
                .Show(ViewContext))
            {
                await ProcessPayment(transactionSource);
            }
            Log.Info("Buy flow ended");
        }

        /// <summary>
        /// Buys the first payment option through the payment flow. The flow receives a factory that
        /// creates the transaction from this option's ids and the clicked transaction source.
        /// </summary>
        private async Task ProcessPayment(TransactionSourceType transactionSource)
        {
            _eventStreamService.LogStartTransaction(transactionSource);
            PaymentPageTemplateOptionModel option = _pageTemplateModel.FirstPaymentOption;
            PaymentFlowResult paymentResult = await _paymentFlow.BuyWithSlotoBucks
            (
                this,
                option.PageAttributeId,
                PaymentType.SlotoPages,
                option.MobileProductName,
                option.Cost,
                option.OptionalPrices,
                () => _paymentSystem.CreateTransaction
                (
                    PaymentType.SlotoPages,
                    option.MobileProductName,
                    option.Cost,
                    option.PaymentPageId,
                    option.OptionId,
                    option.PageAttributeId,
                    transactionSource,
                    new KeyValuePair<string, string>[0]
                )
            );

            _paymentFlowStatus = paymentResult.Status;
            // Without a payment object the verify status keeps its previous value, which is None
            // after ShowPaymentPopup's reset.
            if (paymentResult.Payment != null)
            {
                _paymentVerifyStatus = paymentResult.Payment.VerifyStatus;
            }
            Log.Info($"Pachinko payment flow completed payment result == {paymentResult.Status}");

            // Each await can outlive the controller, so the alive checks stop the method before
            // any popup is shown or closed.
            if (!IsControllerAlive)
            {
                return;
            }

            await HandlePayment(paymentResult.Status, paymentResult.Payment);

            if (!IsControllerAlive)
            {
                return;
            }

            // A verified payment closes the popup even when the flow status is not Success, and
            // ShowDeluxePaymentPopups then skips the are-you-sure popup.
            if (_paymentFlowStatus == PaymentFlowStatus.Success ||
                _paymentVerifyStatus == VerifyStatus.Verified)
            {
                if (_currentPopup != null)
                {
                    _currentPopup.DoClose(Unit.Nothing);
                }
            }
        }

        /// <summary>
        /// Shows a restriction or failure popup for the listed statuses; any other status, such as
        /// Success, completes at once.
        /// </summary>
        private Task HandlePayment(PaymentFlowStatus paymentResultStatus, IPayment<PaymentExtra> paymentResultPayment)
        {
            switch (paymentResultStatus)
            {
                case PaymentFlowStatus.Restricted:
                    return _paymentPopups.ShowPaymentsRestrictedPopup(this);
                case PaymentFlowStatus.VerificationFailed:
                case PaymentFlowStatus.NotConsumed:
                    return _paymentPopups.ShowPurchaseFailedPopup(this);
                case PaymentFlowStatus.Canceled:
                    return _paymentPopups.ChooseAndShowPurchaseFailedPopup(this, paymentResultPayment);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the SkuData of the first main benefit whose SkuId is PachinkoClassicDeluxePack,
        /// a lookup used for both board types. It returns null when the benefits are missing or
        /// none matches, and GetPachinkoPreviewData then stops the flow.
        /// </summary>
        private object GetPachinkoSkuData()
        {
            PaymentPageTemplateBenefitModel[] benefits = _pageTemplateModel?.FirstPaymentOption?.MainBenefits;
            if (benefits == null || benefits.Length == 0)
            {
                return null;
            }
            foreach (PaymentPageTemplateBenefitModel benefit in benefits)
            {
                if (benefit.SkuId == SkuId.PachinkoClassicDeluxePack)
                {
                    return benefit.GetBenefitData<PaymentPageTemplateBenefitDataPachinkoModel>().SkuData;
                }
            }
            return null;
        }

        /// <summary>
        /// A buy is logged only when the flow status is Success; a verified payment with any other
        /// status is logged as failed.
        /// </summary>
        private void LogPaymentResult(string lastPopupName)
        {
            if (_paymentFlowStatus == PaymentFlowStatus.Success)
            {
                _eventStreamService.LogUserBuy(SkuId.PachinkoClassicDeluxePack, _pageTemplateModel.FirstPaymentOption.Cost, lastPopupName);
            }
            else
            {
                _eventStreamService.LogFailedPurchase(SkuId.PachinkoClassicDeluxePack, _pageTemplateModel.FirstPaymentOption.Cost, lastPopupName);
            }
        }

        /// <summary>
        /// Runs the steps one after another with the shared source and checks the source before
        /// each step. A step stops the remaining ones by cancelling the source, but a step already
        /// running is not interrupted.
        /// </summary>
        private async Task RunTasks(Func<CancellationTokenSource, Task>[] tasks, CancellationTokenSource tokenSource)
        {
            foreach (var task in tasks)
            {
                if (tokenSource.IsCancellationRequested)
                {
                    return;
                }
                await task(tokenSource);
            }
        }
    }
}
