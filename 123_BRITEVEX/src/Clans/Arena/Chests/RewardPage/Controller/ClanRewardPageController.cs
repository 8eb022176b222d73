/*
 * Loads the clan reward page and shows it inside a holder node supplied by the caller. OnStart
 * shows a loading overlay and requests the page's remote assets while, in parallel, building SKU
 * icons for the current chest's bundle. InitPopup then creates the popup, one item presenter per
 * eligible chest and the page text assets at the same time, and binds them through
 * ClanRewardPagePresenter. After each await, IsControllerAlive is checked, and anything created so
 * far is disposed if the controller is gone. OnStop cancels the caller's token source and disposes
 * the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.API.Chests.Model.Config;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Chests.RewardPage.Presenter;
using BRITEVEX.Clans.Arena.Chests.RewardPage.UI;
using BRITEVEX.DynamicAssets;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SkuHandler.API.Factory;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.Controller
{
    public class ClanRewardPageController : UIControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanRewardPageController));

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly OpenOopsPopupCommand _openOopsPopupCommand;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IBundlesService _bundlesService;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly ISkuIconFactory _skuIconFactory;
        private readonly ClanChestsModel _chestsModel;

        private ClanRewardPagePopup _popup;
        private ContainerNode _contentHolder;
        /// <summary>
        /// The caller owns this token source. This controller only cancels it when stopping and
        /// then drops the reference, and never disposes it.
        /// </summary>
        private CancellationTokenSource _externalTokenSource;

        public ClanRewardPageController(
            ClanRewardPageControllerParameter parameter,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            OpenOopsPopupCommand openOopsPopupCommand,
            IPresenterFactory presenterFactory,
            IBundlesService bundlesService,
            IDynamicAssetsService dynamicAssetsService,
            ISkuIconFactory skuIconFactory) :
            base(
                uiFactory,
                overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _openOopsPopupCommand = openOopsPopupCommand;
            _presenterFactory = presenterFactory;
            _bundlesService = bundlesService;
            _dynamicAssetsService = dynamicAssetsService;
            _skuIconFactory = skuIconFactory;
            _chestsModel = parameter.ChestsModel;
            _contentHolder = parameter.ContentHolder;
            _externalTokenSource = parameter.TokenSource;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// This is async void, so no caller awaits it, and an exception thrown after the first
        /// await does not return to the framework's call.
        /// </summary>
        protected override async void OnStart()
        {
            using (OverlayFactory.Show(ViewContext))
            {
                // The icon task starts before the asset request is awaited, so the two overlap. It
                // is awaited even when the assets fail, so that its nodes can be disposed.
                var bundlesTask = GetBundleImages();
                var isAssetsAvailable = await LoadPopupResource();
                var bundlesImagesUrls = await bundlesTask;

                if (!isAssetsAvailable || !IsControllerAlive)
                {
                    bundlesImagesUrls.Each(image => image.DisposeIfNotNull());
                    return;
                }

                await InitPopup(bundlesImagesUrls);
                if (!IsControllerAlive)
                    return;
            }

            // This line runs only after the using block has ended, so the overlay handle is
            // already disposed when the popup is attached. It is reached only when the assets
            // loaded, the popup was built and the controller is still alive.
            _contentHolder.AddChild(_popup);
        }

        private async Task<bool> LoadPopupResource()
        {
            var isAssetsAvailable = await _assetsHandler.RequestAndWait(
                "clan_reward_page",
                StopToken,
                ViewContext,
                OverlayFactory);

            // The Oops popup and Complete run only for a live controller; a controller stopped
            // during the download just returns false.
            if (!isAssetsAvailable && IsControllerAlive)
            {
                Log.Error(
                    LogCategory.Feature | LogCategory.Api,
                    "Can not show Reward Page. Assets weren't loaded.");

                await _openOopsPopupCommand.Execute(this);
                // Ends the controller's result with Unit.Nothing once the Oops command's task has
                // finished.
                Complete(Unit.Nothing);
            }

            return isAssetsAvailable;
        }

        private async Task<AbstractNode[]> GetBundleImages()
        {
            // A current chest without bundles yields no icons and makes no bundles request.
            if (!_chestsModel.GetUserCurrentChest.HasBundles)
                return Array.Empty<AbstractNode>();

            var bundleTask = await _bundlesService.GetBundlesList(new[] { _chestsModel.GetUserCurrentChest.BundleId });

            if (!IsControllerAlive || bundleTask == null)
                return Array.Empty<AbstractNode>();

            // Only the first bundle in the list is used, since a single id was requested. A null
            // or Empty bundle yields no icons. A null result from CreateManyAsync becomes an empty
            // array, so callers can always iterate the result.
            var target = bundleTask.FirstOrDefault();

            return target == null || target == BundleModel.Empty
                ? Array.Empty<AbstractNode>()
                : await _skuIconFactory
                            .CreateManyAsync(
                                target.FilteredSkuUnits,
                                "ClanChestsDynamicSkus",
                                DisposeToken)
                        ?? Array.Empty<AbstractNode>();
        }

        private async Task InitPopup(AbstractNode[] bundlesImagesUrls)
        {
            // The popup, item presenters and page assets start before any await, so all three load
            // at the same time.
            var popupTask = UIFactory.CreateAndInitializeAsync<ClanRewardPagePopup>(
                StopToken);

            var chestItemPresentersTasks = CreateChestItemPresenters();

            var assetsTask = PreparePresenterAssets();

            await Task.WhenAll(
                chestItemPresentersTasks,
                popupTask,
                assetsTask);

            if (!IsControllerAlive)
            {
                bundlesImagesUrls.Each(image => image.DisposeIfNotNull());
                popupTask.Result.DisposeIfNotNull();
                // No popup will own these objects, so the icons, the popup and each item
                // presenter's view container are disposed here.
                chestItemPresentersTasks.Result.Each(presenter => presenter.ViewContainer.DisposeIfNotNull());

                return;
            }

            _popup = popupTask.Result;

            var parameters = new RewardPresenterParameters(_chestsModel, bundlesImagesUrls, chestItemPresentersTasks.Result, assetsTask.Result);
            _presenterFactory.CreateWithParam<ClanRewardPagePresenter, IClanRewardPageView, RewardPresenterParameters>(_popup, parameters);
        }

        private async Task<RewardPagePresenterAssetsModel> PreparePresenterAssets()
        {
            var titleTask = _dynamicAssetsService.GetTextAssetWithCache(
                _chestsModel.GeneralAssetId,
                "RewardPageHeaderLineOne");

            var headerTask = _dynamicAssetsService.GetTextAssetWithCache(
                _chestsModel.GetUserCurrentChest.AssetId,
                "RewardPageChestDescription");

            // Whether the locked or unlocked image is used depends on the clan's eligibility, not
            // on the chest. PrepareChestItemAssets applies the same rule to each chest.
            var imageUrlName = _chestsModel.IsClanEligible
                ? "ChestUnLocked"
                : "ChestLocked";

            var imageUrlTask = _dynamicAssetsService.GetTextAssetWithCache(
                _chestsModel.GetUserCurrentChest.AssetId,
                imageUrlName);

            await Task.WhenAll(headerTask, titleTask, imageUrlTask);

            if (!IsControllerAlive)
                return RewardPagePresenterAssetsModel.Empty;

            return
                new RewardPagePresenterAssetsModel(
                    titleTask.Result,
                    headerTask.Result,
                    imageUrlTask.Result);
        }

        private async Task<ClanRewardChestItemPresenter[]> CreateChestItemPresenters()
        {
            // For each eligible chest, one view task and one asset task are started, and index i
            // pairs view i with chest i. For example, three chests give three views and three
            // asset tasks, all awaited together.
            var eligibleChests = _chestsModel.GetEligibleReward.Chests;
            var itemViewTasks = new List<Task<ClanRewardChestItemView>>(eligibleChests.Length);
            var itemAssetsTasks = new List<Task<RewardChestItemAssetsModel>>(eligibleChests.Length);

            for (int i = 0; i < eligibleChests.Length; i++)
            {
                itemViewTasks.Add(UIFactory.CreateAndInitializeAsync<ClanRewardChestItemView>(
                    StopToken));
                itemAssetsTasks.Add(PrepareChestItemAssets(eligibleChests[i]));
            }

            var allItemTasks = Task.WhenAll(itemViewTasks);
            var allAssetTasks = Task.WhenAll(itemAssetsTasks);

            await Task.WhenAll(allItemTasks, allAssetTasks);

            if (!IsControllerAlive)
            {
                // If the controller died during loading, the created views are disposed and an
                // empty array is returned without creating presenters.
                itemViewTasks.Each(task => task.Result.DisposeIfNotNull());
                return Array.Empty<ClanRewardChestItemPresenter>();
            }

            var result = new List<ClanRewardChestItemPresenter>(itemViewTasks.Count);
            for (int i = 0; i < itemViewTasks.Count; i++)
            {
                var view = itemViewTasks[i].Result;
                var model = eligibleChests.Length > i ? eligibleChests[i] : ClanChestsRewardChestModel.Empty;
                var assetsModel = itemAssetsTasks.Count > i ? itemAssetsTasks[i].Result : RewardChestItemAssetsModel.Empty;
                var parameters = new RewardChestItemPresenterParameters(_chestsModel, model, assetsModel);


                var presenter = _presenterFactory
                    .CreateWithParam<ClanRewardChestItemPresenter, IClanRewardChestItemView, RewardChestItemPresenterParameters>(
                        view,
                        parameters);

                result.Add(presenter);
            }

            return result.ToArray();
        }

        private async Task<RewardChestItemAssetsModel> PrepareChestItemAssets(
            ClanChestsRewardChestModel chestModel)
        {
            var imageUrlName = _chestsModel.IsClanEligible
                ? "ChestUnLocked"
                : "ChestLocked";

            var imageUrlTask = _dynamicAssetsService.GetTextAssetWithCache(
                chestModel.AssetId,
                imageUrlName);

            var assetsTypeTask = _dynamicAssetsService.GetAssetType(
                new[] { chestModel.AssetId },
                "RewardPageChestBenefitImage");

            await Task.WhenAll(imageUrlTask, assetsTypeTask);

            if (!IsControllerAlive)
                return RewardChestItemAssetsModel.Empty;

            var benefitName = string.Empty;
            // The benefit image name is fetched only when the chest's asset type is Benefit.
            // Otherwise it stays empty and hasBenefit is false. The second fetch needs its own
            // liveness check afterwards.
            var hasBenefit = assetsTypeTask.Result == DynamicAssetsType.Benefit;
            if (hasBenefit)
            {
                benefitName = await _dynamicAssetsService.GetTextAssetWithCache(
                    chestModel.AssetId,
                    "RewardPageChestBenefitImage");

                if (!IsControllerAlive)
                    return RewardChestItemAssetsModel.Empty;
            }

            return
                new RewardChestItemAssetsModel(
                    imageUrlTask.Result,
                    hasBenefit,
                    benefitName);
        }

        protected override void OnStop()
        {
            // Canceling first tells the caller's token source that the page is stopping.
            // CancelExternalTokenSource ignores ObjectDisposedException in case the caller has
            // already disposed that source.
            CancelExternalTokenSource();

            _contentHolder.RemoveChild(_popup);

            if (_popup != null)
            {
                _popup.Dispose();
                _popup = null;
            }

            // These references are dropped so a stopped controller no longer holds the caller's
            // holder node or token source.
            _contentHolder = null;
            _externalTokenSource = null;
        }

        private void CancelExternalTokenSource()
        {
            try
            {
                _externalTokenSource?.Cancel();
            }
            catch (ObjectDisposedException)
            { }
        }

        protected override void OnDispose()
        {
            // Disposal also completes the result with Unit.Nothing.
            Complete(Unit.Nothing);
        }
    }
}
