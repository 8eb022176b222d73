/*
 * Stash block on the profile page. It previews up to two stash items in the slot nodes SKUitems0
 * and SKUitems1, and its button asks to switch to the Stash page. SetData cancels any earlier run,
 * then either shows the empty state or awaits the asset presenter and lets every item presenter
 * fill the slots. ShowRegularItem fills a slot whose SKU id has a matching state, and
 * SetCustomItem fills a slot from an image URL; either one switches the panel to show. Dispose
 * flushes the asset presenter and cancels a pending SetData. The many one-line methods post fixed
 * events to the panel, button and slot state machines.
 */
using System;
using System.Linq;
using System.Threading;
using JetBrains.Annotations;
using Linq.Extras;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.Logging;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.Presenter;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using SF.Common.Network;
using XLog;

namespace BRITEVEX.PlayerProfile.Stash.View
{
    [SceneResource("PlayersProfile/Popup/sceneStash.object")]
    public class StashItemWithPageScrollView : ScrollItemResizableNode, IDataView<StashItemsShortModel>,
        IProfileItemWithPageView, IStashHomeScreenItemView, IStashItemScrollView
    {
        /// <summary>
        /// Starts with a no-op handler, so the Invoke in the click lambda has a handler even with
        /// no subscribers.
        /// </summary>
        public event Action<PlayerProfilePageType> ChangePageButtonClicked = i => { };
        private readonly IStashItemPresenter[] _presenters;
        private readonly WebImageLoader _webImageLoader;
        private readonly UpdateAssetsStashItemViewPresenter _updateAssetsPresenter;

        public ControlNode _stashPanel;
        public ButtonNode _btnStash;
        public ControlNode _sKUitems1;
        public ControlNode _sKUitems0;
        public BitmapTextNode _txtStash;
        public ContainerNode _txtStashZero2;
        public ContainerNode _txtStashZero1;
        public BitmapTextNode _txtFillYourStash;
        public BitmapTextNode _txtYoutStashEmpty;
        public LayeredBitmap2TextNode _sKUitems1txt_sku_1;
        public LayeredBitmap2TextNode _sKUitems0txt_sku_1;
        public ContainerNode _sKUitems1dynamicHolder;
        public ContainerNode _sKUitems0dynamicHolder;

        /// <summary>
        /// Belongs to the latest SetData call; each new call cancels the previous one.
        /// </summary>
        private CancellationTokenSource _token;

        public StashItemWithPageScrollView(AbstractNode node, IHierarchicContentManager contentManager, IStashItemPresenter[] presenters, WebImageLoader webImageLoader, UpdateAssetsStashItemViewPresenter updateAssetsPresenter) : base(node, contentManager)
        {
            _btnStash.Clicked += () => ChangePageButtonClicked.Invoke(PlayerProfilePageType.Stash);
            _presenters = presenters;
            _webImageLoader = webImageLoader;
            _updateAssetsPresenter = updateAssetsPresenter;
        }

        public async void SetData(StashItemsShortModel models, int tag)
        {
            if (_token != null && !_token.IsCancellationRequested)
                _token.Cancel();
            _token = new CancellationTokenSource();
            // Kept in a local because after the await _token may already belong to a newer call;
            // only this call's own source shows whether it was superseded.
            var token = _token;
            
            // A null model, a null item list or an empty list all switch the panel to its zero
            // state and return before anything is awaited.
            if (models?.Items == null || !models.Items.Any())
            {
                StashPanel_Zero();
                return;
            }

            // Keeps only items with a positive count and at most the first two in list order;
            // counts 0, 3, 5, 1 give the items with 3 and 5. If every count is zero, the array is
            // empty and the panel ends in its zero state after the await.
            var orderedItems = models.Items.Where(o => o.Count > 0d).Take(2).ToArray();

            // The full model is passed, not just the two items picked above.
            await _updateAssetsPresenter.UpdateAssets(models, token.Token);
            
            // A newer SetData or Dispose cancelled this run while it waited, so the view is left
            // to the newer state.
            if (token.IsCancellationRequested)
                return;
            
            // Resets to zero first; only a slot method that succeeds switches the panel to show,
            // so if no item fits either method, the empty state stays.
            StashPanel_Zero();
            
            for (var i = 0; i < orderedItems.Length; i++)
            {
                // Every presenter is given every picked item; index 0 goes to SKUitems0 and index
                // 1 to SKUitems1.
                foreach (var presenter in _presenters)
                {
                    var slot = i == 0 ? _sKUitems0 : _sKUitems1;
                    presenter.UpdateView(slot, this, orderedItems[i], i);
                }
            }
        }
        
        /// <summary>
        /// The slot state id is the integer SKU id as text, so SkuId 67 selects state 67. Only when
        /// that state exists does it switch the slot, write the count rounded to two decimals
        /// (3.456 shows as 3.46, formatted with the current culture) and show the panel. Otherwise
        /// it logs and leaves the slot and the panel unchanged.
        /// </summary>
        public void ShowRegularItem(ControlNode node, StashItemModel model)
        {
            // item skuItems0 or 1 with two states, 0 - "hidden" and 1 "67", "76", "91", "126", "195", "223", "200001", "200031" 

            var nodeId = ((int)model.SkuId).ToString();
            
            // sends an event to exact state (67, 76, 91, etc)
            if (node.StateMachine.FindStateById(nodeId) != null)
            {
                // Sends the same id string that FindStateById just matched.
                node.StateMachine.SendEvent(new ParamEvent<string>(((int)model.SkuId).ToString()));
                node.FindById<LayeredBitmap2TextNode>("txt_sku_1").TextRenderer.Text = Math.Round(model.Count, 2).ToString();
                StashPanel_Show(); 
            }
            else // logs the missing state
            {
                // Logged at info level, and the slot keeps whatever state it had before.
                Log.Info(LogCategory.Feature | LogCategory.Api, $"The Id of the sku {model.SkuId} was not found in state machine.");
                return;
            }
        }

        /// <summary>
        /// Each slot's holder gets its own WebImageNode, so a second custom item adds its own
        /// picture rather than moving the first.
        /// </summary>
        public void SetCustomItem(string url, ControlNode node)
        {
            // A null or empty URL does nothing, so the slot state and the panel stay as they were.
            if (!url.IsNullOrEmpty())
            {
                node.StateMachine.SendEvent(new ParamEvent<string>("dynamic"));

                var customItemImageHolder = node.FindById<ContainerNode>("dynamicHolder");
                // Reuses the first WebImageNode already in this slot's holder, so calling again
                // for the same slot only changes its URL.
                var webImageNode = customItemImageHolder.Children.OfType<WebImageNode>().FirstOrDefault() ?? new WebImageNode(_sceneObject.Game, _webImageLoader, true);

                webImageNode.Url = url;

                // A new node is attached only to an empty holder; if the holder has other children
                // but no WebImageNode, the new node gets its URL but is not added.
                if (customItemImageHolder.Children.Count == 0)
                    customItemImageHolder.AddChild(webImageNode);
                
                StashPanel_Show();
            }
        }

        public override void Dispose()
        {
            // Flushing comes first; the cancel then stops a pending SetData from touching the view
            // once its await returns.
            _updateAssetsPresenter.Flush();
            if (_token != null && !_token.IsCancellationRequested)
                _token.Cancel();
            base.Dispose();
        }

        /// <summary>
        /// Show is posted by the two slot methods and zero by SetData; these are the two panel
        /// states this class uses.
        /// </summary>
        public void StashPanel_Show()
        {
            _stashPanel.PostStateMachineEvent("show");
        }

        public void StashPanel_Zero()
        {
            _stashPanel.PostStateMachineEvent("zero");
        }

        public void BtnStash_NoSoundHover()
        {
            _btnStash.PostStateMachineEvent("noSoundHover");
        }

        public void BtnStash_YesSoundHover()
        {
            _btnStash.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnStash_Up()
        {
            _btnStash.PostStateMachineEvent("up");
        }

        /// <summary>
        /// One method per slot state: hidden, dynamic and the id strings that ShowRegularItem
        /// builds from SkuId.
        /// </summary>
        public void SKUitems1_Hidden()
        {
            _sKUitems1.PostStateMachineEvent("hidden");
        }

        public void SKUitems1_67()
        {
            _sKUitems1.PostStateMachineEvent("67");
        }

        public void SKUitems1_76()
        {
            _sKUitems1.PostStateMachineEvent("76");
        }

        public void SKUitems1_91()
        {
            _sKUitems1.PostStateMachineEvent("91");
        }

        public void SKUitems1_126()
        {
            _sKUitems1.PostStateMachineEvent("126");
        }

        public void SKUitems1_195()
        {
            _sKUitems1.PostStateMachineEvent("195");
        }

        public void SKUitems1_223()
        {
            _sKUitems1.PostStateMachineEvent("223");
        }

        public void SKUitems1_200001()
        {
            _sKUitems1.PostStateMachineEvent("200001");
        }

        public void SKUitems1_200031()
        {
            _sKUitems1.PostStateMachineEvent("200031");
        }

        public void SKUitems1_Dynamic()
        {
            _sKUitems1.PostStateMachineEvent("dynamic");
        }

        /// <summary>
        /// Mirrors the SKUitems1 methods for the first slot.
        /// </summary>
        public void SKUitems0_Hidden()
        {
            _sKUitems0.PostStateMachineEvent("hidden");
        }

        public void SKUitems0_67()
        {
            _sKUitems0.PostStateMachineEvent("67");
        }

        public void SKUitems0_76()
        {
            _sKUitems0.PostStateMachineEvent("76");
        }

        public void SKUitems0_91()
        {
            _sKUitems0.PostStateMachineEvent("91");
        }

        public void SKUitems0_126()
        {
            _sKUitems0.PostStateMachineEvent("126");
        }

        public void SKUitems0_195()
        {
            _sKUitems0.PostStateMachineEvent("195");
        }

        public void SKUitems0_223()
        {
            _sKUitems0.PostStateMachineEvent("223");
        }

        public void SKUitems0_200001()
        {
            _sKUitems0.PostStateMachineEvent("200001");
        }

        public void SKUitems0_200031()
        {
            _sKUitems0.PostStateMachineEvent("200031");
        }

        public void SKUitems0_Dynamic()
        {
            _sKUitems0.PostStateMachineEvent("dynamic");
        }

        protected override void InitializeComponents()
        {
            // Everything else is searched under StashPanel, and each slot's text and holder under
            // their own slot, which lets both slots use the ids txt_sku_1 and dynamicHolder.
            _stashPanel = _sceneObject.FindById<ControlNode>("StashPanel");
            _btnStash = _stashPanel.FindById<ButtonNode>("btnStash");
            _sKUitems1 = _stashPanel.FindById<ControlNode>("SKUitems1");
            _sKUitems0 = _stashPanel.FindById<ControlNode>("SKUitems0");
            _txtStash = _stashPanel.FindById<BitmapTextNode>("txtStash");
            _txtStashZero2 = _stashPanel.FindById<ContainerNode>("txtStashZero2");
            _txtStashZero1 = _stashPanel.FindById<ContainerNode>("txtStashZero1");
            _txtFillYourStash = _txtStashZero2.FindById<BitmapTextNode>("txtFillYourStash");
            _txtYoutStashEmpty = _txtStashZero1.FindById<BitmapTextNode>("txtYoutStashEmpty");
            _sKUitems1txt_sku_1 = _sKUitems1.FindById<LayeredBitmap2TextNode>("txt_sku_1");
            _sKUitems0txt_sku_1 = _sKUitems0.FindById<LayeredBitmap2TextNode>("txt_sku_1");
            _sKUitems1dynamicHolder = _sKUitems1.FindById<ContainerNode>("dynamicHolder");
            _sKUitems0dynamicHolder = _sKUitems0.FindById<ContainerNode>("dynamicHolder");

            base.InitializeComponents();
        }
        
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(StashItemWithPageScrollView));
    }
}
