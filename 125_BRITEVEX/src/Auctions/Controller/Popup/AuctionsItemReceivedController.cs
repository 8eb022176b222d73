/*
 * Shows a popup for a collected auction item with an option to buy a boost. WithData stores the
 * collected item and the payment option. SetPopupData passes them, with the service's InfoModel,
 * to the presenter and starts listening for promote clicks, and CustomizePopup applies the item's
 * dynamic text and media assets. A promote click stops listening and buys the boost with second
 * currency. Auction info is then refreshed, and the item is promoted if the info says it is
 * boosted; otherwise the controller listens for clicks again.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View.AssetConfigs;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Auctions.Controller.Popup
{
        public class AuctionsItemReceivedController
                : AuctionsPopupController<AuctionsItemReceivedPresenter, AuctionsItemReceivedPopup, IAuctionsItem>
        {
                private readonly IPaymentFlow _paymentFlow;
                private readonly IAuctionsService _auctionsService;

                /// <summary>
                /// Both fields are set by WithData, which must run before SetPopupData or
                /// CustomizePopup. Those methods read these fields, and
                /// _collectedModel.Item.AssetId dereferences the model.
                /// </summary>
                private AuctionsItemCollectedModel _collectedModel;
                private PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel _optionModel;

                protected override string AssetsTag
                {
                        get { return "auctions_item_received"; }
                }

                public AuctionsItemReceivedController(IPresenterFactory presenterFactory,
                                                      ICommandFactory commandFactory,
                                                      IRemoteAssetsHandler assetsHandler,
                                                      IPaymentFlow paymentFlow,
                                                      IAuctionsService auctionsService)
                        : base(presenterFactory, commandFactory, assetsHandler)
                {
                        _paymentFlow = paymentFlow;
                        _auctionsService = auctionsService;
                }

                public void WithData(AuctionsItemCollectedModel item,
                                     PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel optionModel)
                {
                        _collectedModel = item;
                        _optionModel = optionModel;
                }

                protected override void SetPopupData()
                {
                        Presenter.WithData(_collectedModel, _optionModel, _auctionsService.InfoModel);

                        SubscribeOnPromoteItems();
                }

                private void SubscribeOnPromoteItems()
                {
                        // Detaching first means that repeated subscribes, such as the two on a
                        // failed purchase path, still leave one handler attached.
                        UnsubscribeFromPromoteItems();

                        Presenter.PromoteItemClicked += OnPromoteItemClicked;
                }

                private void UnsubscribeFromPromoteItems()
                {
                        // This has no null check of its own, so OnDispose checks Presenter before
                        // calling it.
                        Presenter.PromoteItemClicked -= OnPromoteItemClicked;
                }

                protected override Task<bool> CustomizePopup()
                {
                        IDynamicAssetsCustomizationCommand command = CustomizationCommand;

                        // The chain runs in this order: optional texts, background, image, name.
                        // The results of the first two steps are ignored, and the name text is
                        // customized only if the image step succeeded; otherwise the result is
                        // false.
                        return CustomizeTextAssets(command,
                                                   AuctionsDynamicAssetsComposer.ChallengePopupOptionalTextAssets)
                                .Then(isCustomized => CustomizeMediaAssets(command,
                                                                           new[] {"challenge_item_background"}),
                                      StopToken)
                                .Then(isCustomized => CustomizeMediaAssets(command,
                                                                           new[] {"challenge_item_image"}),
                                      StopToken)
                                .ThenIf(isCustomized => isCustomized,
                                        () => CustomizeTextAssets(command, new[] {"challenge_item_name"}),
                                        false,
                                        StopToken);
                }

                private Task<bool> CustomizeMediaAssets(IDynamicAssetsCustomizationCommand command, string[] assets)
                {
                        // Assets come from the collected item's AssetId, with the popup presenter
                        // as the target.
                        return command.CustomizeAsMedia(_collectedModel.Item.AssetId,
                                                        assets,
                                                        Presenter,
                                                        DynamicAssetsCustomizationStrategy.All,
                                                        StopToken);
                }

                private Task<bool> CustomizeTextAssets(IDynamicAssetsCustomizationCommand command, string[] assets)
                {
                        return command.CustomizeAsTexts(_collectedModel.Item.AssetId,
                                                        assets,
                                                        Presenter,
                                                        DynamicAssetsCustomizationStrategy.All,
                                                        StopToken);
                }

                private void OnPromoteItemClicked()
                {
                        // Detaching first blocks a second purchase while this one is in progress.
                        UnsubscribeFromPromoteItems();

                        // The purchase runs asynchronously, and its result goes to
                        // ProcessPurchaseResult, so this handler returns at once.
                        Observable.FromAsync(PurchaseItemBoost)
                                  .Then(ProcessPurchaseResult,
                                        StopToken);
                }

                private Task<SecondCurrencySpendingResultType> PurchaseItemBoost()
                {
                        // The purchase runs in a child view context bound to StopToken. It charges
                        // the option's Cost in its CurrencyId for its PageAttributeId, tagged as a
                        // challenge boost.
                        return _paymentFlow.BuyWithSecondCurrencyInViewContext(ViewContext.CreateChild(StopToken),
                                                                               _optionModel.PageAttributeId,
                                                                               _optionModel.Cost,
                                                                               TransactionSourceType.ChallengeBoost,
                                                                               _optionModel.CurrencyId);
                }

                private void ProcessPurchaseResult(SecondCurrencySpendingResultType purchaseResult)
                {
                        // On any result other than Success the click handler is reattached at
                        // once, but info is still refreshed below in every case.
                        if (purchaseResult != SecondCurrencySpendingResultType.Success)
                        {
                                SubscribeOnPromoteItems();
                        }

                        // The boost state is taken from the refreshed info rather than from the
                        // purchase result, so CheckAuctionInfo decides the final state.
                        Observable.FromAsync(_auctionsService.RefreshInfo)
                                  .Then(CheckAuctionInfo, StopToken);
                }

                private void CheckAuctionInfo(AuctionsInfoModel info)
                {
                        // A boosted auction promotes the item and leaves the click handler
                        // detached. After a failed purchase the subscribe in the else branch runs
                        // a second time, but SubscribeOnPromoteItems detaches first, so one
                        // handler remains.
                        if (info.IsBoosted)
                        {
                                Presenter.Promote();
                        }
                        else
                        {
                                SubscribeOnPromoteItems();
                        }
                }

                protected override void OnDispose()
                {
                        if (Presenter != null)
                        {
                                UnsubscribeFromPromoteItems();
                        }

                        base.OnDispose();
                }
        }
}
