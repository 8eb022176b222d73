/*
 * Handles the wild collection reward, which lets the player pick one item on a pet book page. It
 * answers the GetWildItemRewards request with every stored wild reward across all pages. When the
 * reward flow calls TryApplyReward, it takes the first page holding such a reward and opens that
 * page in the pet book popup with its buttons disabled. It then waits for the player to tap a
 * disabled item and, while an overlay is shown, sends the applyWild action for that item to the
 * collection service. Finally it plays the apply animation on newly enabled items and enables the
 * buttons again.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Launcher;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models;
using System.Threading;
using System.Linq;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.PetBook.Contracts;
using EventBus;
using EventBus.Events.Data;
using BRITEVEX.PetBook.View;
using XLog;
using Logger = XLog.Logger;
using SF.Common.Logging;
using SF.Common.View.Communication;
using SF.Common.View;

namespace BRITEVEX.PetBook.BookComponents
{
    public class WildItemRewardController : BookComponentBase<WildItemRewardConfig>, IRewardableBookComponent
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WildItemRewardController");

        private readonly IPagesController _pagesController;
        private readonly IPetBookPopupFactory _petBookPopupFactory;
        private readonly IPetBookCollectionService _collectionsService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly List<System.IDisposable> _subscriptions = new List<System.IDisposable>();
        /// <summary>
        /// Action name sent with ApplyCollectionItemAction; RewardType is the stored reward type
        /// looked up on each page.
        /// </summary>
        private const string ActionType = "applyWild";
        public const string RewardType = "WILD_COLLECTION";
        /// <summary>
        /// Selectable items get the shine state, and items that show as EnabledAndNew after
        /// applying get the apply state.
        /// </summary>
        private const string SelectableItemAnimationState = "shine";
        private const string SelectedItemAnimationState = "apply";

        public WildItemRewardController(IEventBusService eventBusService, IPagesController pagesController,
            IPetBookPopupFactory petBookPopupFactory,
            IPetBookCollectionService collectionsService, IOverlayFactory overlayFactory,
            IObservableViewContext observableViewContext)
        {
            _pagesController =
                pagesController;
            _petBookPopupFactory = petBookPopupFactory;
            _collectionsService = collectionsService;
            _overlayFactory = overlayFactory;
            _observableViewContext = observableViewContext;

            // The request subscription is made in the constructor and released in OnDispose.
            _subscriptions.Add(eventBusService.SubscribeRequest<UnitSerializable, WildItemRewardsDto>(
                "BRITEVEX.PetBook", "GetWildItemRewards",
                GetWildRewards)
            );
        }
        private async Task<WildItemRewardsDto> GetWildRewards(UnitSerializable arg1, CancellationTokenSource arg2)
        {
            // Collections are refreshed first, so the stored rewards read from the pages are
            // current.
            await _collectionsService.UpdateCollectionsSilent();
            var result = new WildItemRewardsDto();
            var rewards = new List<WildItemRewardDto>();
            // Each stored wild reward becomes one entry: a page holding two wild rewards and a
            // page holding none give two entries, both carrying the first page's PageItemsKey as
            // the collection set name.
            foreach (var pageModel in _pagesController.GetPages())
            {
                var rewardsModels = pageModel.GetStoredRewardsByType(RewardType);
                foreach (var rewardsModel in rewardsModels)
                {
                    var wildItemRewardDto = new WildItemRewardDto();
                    // The guid is read from Info cast to WildItemRewardInfoModel.
                    WildItemRewardInfoModel info = rewardsModel.Info as WildItemRewardInfoModel;
                    wildItemRewardDto.Guid = info.Guid;
                    wildItemRewardDto.CollectionSetName = pageModel.PageItemsKey;
                    rewards.Add(wildItemRewardDto);
                }
            }

            result.Rewards = rewards.ToArray();
            return result;
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        public Task<bool> TryApplyReward(bool isRestoring, CancellationToken cancellationToken)
        {
            var pages = _pagesController.GetPages();
            PageModel page = null;
            RewardModel wildReward = null;
            // Pages are scanned in GetPages order, and the first stored wild reward on the first
            // page that has one is used.
            foreach (var pageModel in pages)
            {
                wildReward = pageModel.GetStoredRewardsByType(RewardType).FirstOrDefault();
                if (wildReward != null)
                {
                    page = pageModel;
                    break;
                }
            }

            if (page == null)
            {
                // With no wild reward on any page, no task is started and null is returned instead
                // of a task.
                return null;
            }

            return ShowWildPickerPopup(page, wildReward, cancellationToken);
        }

        private async Task<bool> ShowWildPickerPopup(PageModel page, RewardModel wildReward, CancellationToken cancellationToken)
        {
            var petBookPopup = await GetPetBookPopup();
            
            var selectedWild = await ShowWildPickerPage(petBookPopup, page);
            // A null pick means the target page could not be opened; in that case the buttons were
            // not disabled yet, so returning early leaves them as they were.
            if (selectedWild == null)
            {
                return false;
            }

            // The animations and the re-enabling of the buttons run whether or not applying
            // succeeded, and the result is returned at the end.
            var successfulApplying = await ApplySelectedWild(page, wildReward, selectedWild);

            await AnimateNewItems(page, cancellationToken);

            petBookPopup.EnableCloseButton();
            petBookPopup.EnableButtons();
            petBookPopup.ForceEnableStoreButton();
            return successfulApplying;
        }

        private async Task AnimateNewItems(PageModel page, CancellationToken cancellationToken)
        {
            var newItems = GetPageItemsByState(page, PageItemState.EnabledAndNew);
            
            List<Task> animationsQueue = new List<Task>();
            foreach (var widgetNode in newItems.Keys)
            {
                // All apply animations start together and are awaited as a group, and the token
                // reaches only these animations.
                animationsQueue.Add(widgetNode.PostStateMachineEventAsync(SelectedItemAnimationState, cancellationToken));
            }
            await Task.WhenAll(animationsQueue);
        }

        private async Task<bool> ApplySelectedWild(
            PageModel page,
            RewardModel wildReward,
            PageItemModel selectedWild)
        {
            // The item server id is converted to the int that ApplyCollectionItemAction takes.
            var selectedWildItemServerId = System.Convert.ToInt32(selectedWild.ItemServerId);
            // The overlay is shown for the server call and disposed by the using block on both
            // return paths.
            using (_overlayFactory.Show(_observableViewContext.ViewContext))
            {
                var info = wildReward.Info as WildItemRewardInfoModel;
                var result = await _collectionsService.ApplyCollectionItemAction(page.PageItemsKey,
                    selectedWildItemServerId, ActionType, info.Guid);
                
                // A null result from the collection service counts as failure.
                if (result == null)
                {
                    Log.Error(LogCategory.Feature, $"Can not apply action {ActionType} for collection set {page.PageItemsKey} and item {selectedWildItemServerId}.");
                    return false;
                }

                return true;
            }
        }

        private async Task<PageItemModel> ShowWildPickerPage(PetBookPopup petBookPopup, PageModel page)
        {
            var checkResult = petBookPopup.OpenPage(page);
            if (!checkResult)
            {
                Log.Error(LogCategory.Feature, "Can not find target page");
                return null;
            }
            petBookPopup.AnimatePagesCounters();
            // Close, the other buttons and the store button are disabled so the player can only
            // pick an item; ShowWildPickerPopup enables them again afterwards.
            petBookPopup.DisableCloseButton();
            petBookPopup.DisableButtons();
            petBookPopup.ForceDisableStoreButton();
            // Only items in the Disabled state are offered for the pick.
            var disabledItems = GetPageItemsByState(page, PageItemState.Disabled);
            return await EnableSelectableItems(disabledItems);
        }
        
        private static Dictionary<WidgetNode, PageItemModel> GetPageItemsByState(PageModel page, PageItemState pageItemState)
        {
            var lockedItems = page.GetItems();
            var widgetNodes = new Dictionary<WidgetNode, PageItemModel>();
            foreach (var pageItemModel in lockedItems)
            {
                // Items whose view is not a WidgetNode are left out, so they can never be picked
                // or animated.
                var node = pageItemModel.GetView() as WidgetNode;
                if(node == null) continue;
                if (pageItemModel.State == pageItemState)
                {
                    widgetNodes.Add(node, pageItemModel);
                }
            }

            return widgetNodes;
        }

        private async Task<PageItemModel> EnableSelectableItems(Dictionary<WidgetNode, PageItemModel> widgetNodes)
        {
            var taskCompletionSource = new TaskCompletionSource<PageItemModel>();

            foreach (var widgetNode in widgetNodes.Keys)
            {
                widgetNode.PostStateMachineEvent(SelectableItemAnimationState);
                // With no selectable items, no handler is attached and nothing can complete the
                // task.
                widgetNode.TouchEvent += WidgetNode_TouchEvent;
            }
            
            return await taskCompletionSource.Task;

            void WidgetNode_TouchEvent(WidgetNode node, AbstractTouchEvent touchEvent)
            {
                // Only the touch-up event counts as a pick.
                if(!(touchEvent is UpEvent)) return;

                // Every handler is detached on the first pick, so a later touch cannot call
                // SetResult again, which would throw.
                foreach (var node2 in widgetNodes.Keys)
                {
                    node2.TouchEvent -= WidgetNode_TouchEvent;
                }
                
                taskCompletionSource.SetResult(widgetNodes[node]);
            }
        }

        private Task<PetBookPopup> GetPetBookPopup()
        {
            {
                var taskCompletionSource = new TaskCompletionSource<PetBookPopup>();
                
                var openedPetBookPopup = _petBookPopupFactory.GetOpenedPetBookPopup();
                // An already open popup is returned at once.
                if (openedPetBookPopup != null)
                {
                    taskCompletionSource.SetResult(openedPetBookPopup);
                }
                else
                {
                    _petBookPopupFactory.OpenPetBookInternal(false, null, popup =>
                    {
                        // A newly opened popup completes the task only when its Opened event
                        // fires, not when the factory callback runs.
                        popup.Opened += () => { taskCompletionSource.SetResult(popup); };
                    });
                }

                return taskCompletionSource.Task;
            }
        }
    }
}
