/*
 * Shows collected auction items in a fixed number of inventory slots. PrepareData uses the
 * collected items given in the parameters, or fetches them behind an overlay when the parameters
 * carry the Empty model. It succeeds only if items are present and the service's InfoModel is
 * valid. TrySetData creates one item presenter per needed slot, fills the unused slots with an
 * empty item and hands the presenters to the popup presenter. CustomizePopup then applies dynamic
 * text and media assets to the filled slots. An info request from the popup opens the info popup,
 * and the controller listens again once it finishes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Async;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Commands;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Helpers;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View.AssetConfigs;
using BRITEVEX.Auctions.View.InventoryConfig;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Auctions.Controller.Popup
{
        public class AuctionsInventoryController
                : AuctionsPopupController<AuctionsInventoryPresenter, AuctionsInventoryPopup, IAuctionsInventoryPopup>
        {
                /// <summary>
                /// Supplied by the caller. When its CollectedItems equals AuctionsItemsModel.Empty,
                /// the items are fetched from the service instead.
                /// </summary>
                private readonly AuctionsInventoryParameters _parameters;
                private readonly IAuctionsService _auctionsService;
                private readonly IOverlayFactory _overlayFactory;
                private readonly IControllerRunner _controllerRunner;

                /// <summary>
                /// One presenter per needed slot, in the same order as the collected items.
                /// CreateCollectedItemsPresenters sizes and fills it.
                /// </summary>
                private AuctionsInventoryItemPresenter[] _itemsPresenters;

                /// <summary>
                /// Starts as Empty, and AllInfoReceived replaces it with the model actually used
                /// for the slots.
                /// </summary>
                private AuctionsItemsModel _collectedItems = AuctionsItemsModel.Empty;

                protected override string AssetsTag
                {
                        get { return "auctions_inventory"; }
                }

                public AuctionsInventoryController(AuctionsInventoryParameters parameters,
                                                   IPresenterFactory presenterFactory,
                                                   ICommandFactory commandFactory,
                                                   IRemoteAssetsHandler assetsHandler,
                                                   IAuctionsService auctionsService,
                                                   IOverlayFactory overlayFactory,
                                                   IControllerRunner controllerRunner)
                        : base(presenterFactory, commandFactory, assetsHandler)
                {
                        _parameters = parameters;
                        _auctionsService = auctionsService;
                        _overlayFactory = overlayFactory;
                        _controllerRunner = controllerRunner;
                }

                protected override Task<bool> PrepareData()
                {
                        if (_parameters.CollectedItems == AuctionsItemsModel.Empty)
                        {
                                // With no items supplied, they are loaded first, and the same
                                // AllInfoReceived check runs on the result.
                                return GetCollectedItems().Then(AllInfoReceived,
                                                                StopToken);
                        }

                        return AllInfoReceived(_parameters.CollectedItems);
                }

                private Task<AuctionsItemsModel> GetCollectedItems()
                {
                        IDisposable overlay = _overlayFactory.Show(ViewContext);

                        // The overlay is disposed whether the fetch succeeds or fails.
                        return _auctionsService.GetCollectedItems().Finally(overlay.Dispose);
                }

                private Task<bool> AllInfoReceived(AuctionsItemsModel collectedItems)
                {
                        // The model is stored even when the check below fails. The result is true
                        // only when the model differs from Empty and the InfoModel is valid.
                        _collectedItems = collectedItems;

                        return Task.FromResult(_collectedItems != AuctionsItemsModel.Empty &&
                                               _auctionsService.InfoModel.IsValid);
                }

                private async Task<bool> CreateCollectedItemsPresenters()
                {
                        // The array is sized by NeededItemsCount, not by the number collected. For
                        // example, with 5 needed and 3 collected, slots 0 to 2 get the collected
                        // items and slots 3 and 4 get AuctionsItemModel.Empty.
                        _itemsPresenters = new AuctionsInventoryItemPresenter[_auctionsService.InfoModel.NeededItemsCount];

                        for (int i = 0; i < _auctionsService.InfoModel.NeededItemsCount; i++)
                        {
                                AuctionsItemModel itemModel =
                                        i >= _collectedItems.Items.Length
                                                ? AuctionsItemModel.Empty
                                                : _collectedItems.Items[i];

                                // Presenters are created one at a time with await, which keeps
                                // them in slot order.
                                AuctionsInventoryItemPresenter itemPresenter =
                                        await PresenterFactory
                                                .CreateWithViewAsync<AuctionsInventoryItemPresenter,
                                                                        AuctionsInventoryItemView>(StopToken);

                                // The controller can be disposed during the await. Stopping here
                                // returns false and leaves the remaining slots unset.
                                if (!IsControllerAlive)
                                {
                                        return false;
                                }

                                itemPresenter.ViewContainer.Initialize();

                                itemPresenter.WithData(itemModel);

                                _itemsPresenters[i] = itemPresenter;
                        }

                        return true;
                }

                protected override Task<bool> TrySetData()
                {
                        // SetPopupItems runs only when the result passes PredicateHelper.IsTrue,
                        // that is, when every slot was created. False is given as the other
                        // outcome.
                        return CreateCollectedItemsPresenters().ThenIf(PredicateHelper.IsTrue,
                                                                       SetPopupItems,
                                                                       false,
                                                                       StopToken);
                }

                private Task<bool> SetPopupItems()
                {
                        Presenter.SetData(_parameters, _itemsPresenters);

                        // Subscribing here means info requests are handled only after the popup
                        // has its items.
                        SubscribeForInfo();

                        return Task.FromResult(true);
                }

                private void SubscribeForInfo()
                {
                        // Removing the handler first keeps at most one OnInfoRequested handler
                        // attached, however often this runs.
                        UnsubscribeFromInfo();

                        Presenter.InfoRequested += OnInfoRequested;
                }

                private void UnsubscribeFromInfo()
                {
                        // The null check lets OnDispose call this while Presenter is null.
                        if (Presenter != null)
                        {
                                Presenter.InfoRequested -= OnInfoRequested;
                        }
                }

                private void OnInfoRequested()
                {
                        // Detaching first means further info requests are ignored while the info
                        // popup is open.
                        UnsubscribeFromInfo();

                        // The info popup runs with this controller passed in, and SubscribeForInfo
                        // reattaches the handler once that run completes.
                        _controllerRunner.Run<AuctionsInfoPopupController, AuctionsPopupResult>(this)
                                         .Then(SubscribeForInfo,
                                               StopToken);
                }

                protected override async Task<bool> CustomizePopup()
                {
                        // Only slots holding collected items are customized. The loop stops at
                        // Items.Length, so the Empty filler slots are skipped.
                        Task<bool>[] itemsCustomizationTasks = new Task<bool>[_collectedItems.Items.Length];

                        for (int i = 0; i < _collectedItems.Items.Length; i++)
                        {
                                itemsCustomizationTasks[i] = CustomizeInventoryItem(_itemsPresenters[i]);
                        }

                        // The customizations run concurrently. The popup counts as customized only
                        // if every item returned true, and with no collected items All yields
                        // true.
                        bool[] results = await Task.WhenAll(itemsCustomizationTasks);

                        return results.All(customized => customized);
                }

                private Task<bool> CustomizeInventoryItem(AuctionsInventoryItemPresenter itemPresenter)
                {
                        IDynamicAssetsCustomizationCommand command = CustomizationCommand;

                        // The following Then steps ignore the results of the first two steps. Only
                        // the image step's result decides whether the item name text is
                        // customized; if that step failed, the chain ends with false.
                        return CustomizeTextAssets(command,
                                                   itemPresenter,
                                                   AuctionsDynamicAssetsComposer.ChallengePopupOptionalTextAssets)
                                .Then(isCustomized => CustomizeMediaAssets(command,
                                                                           itemPresenter,
                                                                           new[] {"challenge_item_background"}),
                                      StopToken)
                                .Then(isCustomized => CustomizeMediaAssets(command,
                                                                           itemPresenter,
                                                                           new[] {"challenge_item_image"}),
                                      StopToken)
                                .ThenIf(isCustomized => isCustomized,
                                        () => CustomizeTextAssets(command, itemPresenter, new[] {"challenge_item_name"}),
                                        false,
                                        StopToken);
                }

                private Task<bool> CustomizeMediaAssets(IDynamicAssetsCustomizationCommand command,
                                                        AuctionsInventoryItemPresenter itemPresenter,
                                                        string[] assets)
                {
                        // Assets are resolved against the item presenter's own AssetId, with that
                        // presenter as the target, so each slot shows its own item's assets.
                        return command.CustomizeAsMedia(itemPresenter.AssetId,
                                                        assets,
                                                        itemPresenter,
                                                        DynamicAssetsCustomizationStrategy.All,
                                                        StopToken);
                }

                private Task<bool> CustomizeTextAssets(IDynamicAssetsCustomizationCommand command,
                                                       AuctionsInventoryItemPresenter itemPresenter,
                                                       string[] assets)
                {
                        return command.CustomizeAsTexts(itemPresenter.AssetId,
                                                        assets,
                                                        itemPresenter,
                                                        DynamicAssetsCustomizationStrategy.All,
                                                        StopToken);
                }

                protected override void OnDispose()
                {
                        // Detaching before base cleanup stops the presenter from calling back into
                        // this controller after disposal.
                        UnsubscribeFromInfo();

                        base.OnDispose();
                }
        }
}
