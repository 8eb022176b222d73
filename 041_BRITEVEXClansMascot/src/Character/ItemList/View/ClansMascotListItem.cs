/*
 * Binds a clan mascot scroll item model to one scene-backed list row and switches the row between
 * hidden, progress, try-on, buy and extended layouts by posting named events to state machines in
 * the scene. SetData attaches the row to a model, redraws the item images and texts, and starts
 * filling reward icons asynchronously. The row keeps track of the bound model through its events,
 * so the row can be reused for another model. Clicks update the model's try-it state or raise
 * analytics events, and tutorial calls go to the tutorial helper. Dispose cancels pending icon
 * work and detaches every handler.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using BRITEVEX.SkuHandler.API.Factory;
using XLog;
using Monosyne.Ext;
using Monosyne.Ext.Utils;

namespace BRITEVEX.ClansMascot.Character.ItemList.View
{
    /// <summary>
    /// The scene resource named here must contain every node id looked up in InitializeComponents
    /// and every state machine event posted in the Node State Methods region; a missing id or event
    /// name breaks this row at runtime.
    /// </summary>
    [SceneResource("ClansMascot/Items/sceneItem.object", ScreenConstructor.Default, SceneVersion.V3)]
    public class ClansMascotListItem : ScrollItemNode, IDataView<ClansMascotScrollItemModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotListItem));
        /// <summary>
        /// The model currently bound by SetData. It stays null until the first SetData, so
        /// Unsubscribe and Dispose check for null before touching it.
        /// </summary>
        private ClansMascotScrollItemModel _model;
        private readonly IMascotItemViewFactory _itemViewFactory;
        private readonly ISkuIconFactory _skuIconFactory;

        /// <summary>
        /// Cancelled in Dispose so that reward icon creation still in progress in AddRewardItems
        /// can notice the row is gone and throw away its results.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Copied from the source once in the constructor, and later read to test whether Dispose
        /// has already run.
        /// </summary>
        private readonly CancellationToken _cancellationToken;
        /// <summary>
        /// The tutorial helper returned by WithView(this). The tutorial steps, the basic-click gate
        /// and the try-it click handling all go through it.
        /// </summary>
        private readonly ClansMascotTutorialListItem _tutorialItem;

        /// <summary>
        /// The public node fields below are filled by InitializeComponents from the scene tree, and
        /// most of them are only reached by lookups or state events.
        /// </summary>
        public ControlNode _itemContent;
        public ControlNode _texts;
        public BitmapTextNode _hiddenTxtItem;
        public BitmapTextNode _itemName;
        public ContainerNode _tutorialFadeNode;
        public ControlNode _itemTab;
        public BitmapTextNode _tryExtendBottomTxt;
        public BitmapTextNode _extendTopTxt;
        public BitmapTextNode _tryExtendTopTxt;
        public BitmapTextNode _itemNameExtendedTxt;
        public ControlNode _clothesTryIt;
        public RenderStatesNode _basicMark;
        public ButtonNode _tryItBtn;
        public BitmapTextNode _itemNameTryItExtendedTxt;
        public BitmapTextNode _buyExtendBottomTxt;
        public BitmapTextNode _buyExtendTopTxt;
        public ButtonNode _buyBtn;
        public BitmapTextNode _tryExtendBonusTxt;
        public BitmapTextNode _tryExtendCommonTxt;
        public ControlNode _basicTooltip;
        public ProgressBarNode _mascotProgress;
        public ContainerNode _basicThingContainer;
        public ContainerNode _containerRewardIcons;
        public LinearLayoutGroupNode _layoutGroup;
        public ButtonNode _someMascotProgressBtn;
        public ControlNode _tryItTooltip;
        public ControlNode _buyTooltip;
        public ControlNode _extendedTooltip;
        public ContainerNode _extendThingContainer;
        public BitmapTextNode _tryItTxt;
        public BitmapTextNode _extendBuyTxt;
        public BitmapTextNode _basicTxt1Tooltip;
        public BitmapTextNode _basicTxt2Tooltip;
        public BitmapTextNode _basicTxt3Tooltip;
        public BitmapTextNode _goalMascotProgressPointsTxt;
        public BitmapTextNode _earnedMascotProgressPointsTxt;
        public BitmapTextNode _tryItTxt1Tooltip;
        public BitmapTextNode _tryItTxt2Tooltip;
        public BitmapTextNode _tryItTxt3Tooltip;
        public BitmapTextNode _tryItTxt4Tooltip;
        public BitmapTextNode _tryItTxt5Tooltip;
        public BitmapTextNode _tryItTxt6Tooltip;
        public BitmapTextNode _tryItTxt7Tooltip;
        public BitmapTextNode _buyTxt1Tooltip;
        public BitmapTextNode _buyTxt2Tooltip;
        public BitmapTextNode _buyTxt3Tooltip;
        public BitmapTextNode _buyTxt4Tooltip;
        public BitmapTextNode _activStepTxt2_2;
        public BitmapTextNode _buyTxt5Tooltip;
        public MultilineBitmapTextNode _extendedTxt2Tooltip;
        public BitmapTextNode _extendedTxt3Tooltip;
        public BitmapTextNode _extendedTxt4Tooltip;
        public BitmapTextNode _extendedTxt5Tooltip;
        public BitmapTextNode _extendedTxt1Tooltip;
        public BitmapTextNode _basicTooltipactivStepTxt1_2;
        public BitmapTextNode _extendedTooltipactivStepTxt1_2;
        public BitmapTextNode _buyTooltipactivStep;
        public BitmapTextNode _extendedTooltipactivStep;

        /// <summary>
        /// The events start with empty handlers, so the click methods can raise them without a null
        /// check even when nothing has subscribed.
        /// </summary>
        public event Action<ClansMascotScrollItemModel> AnalyticsBuyButtonClicked = (b) => { };
        public event Action AnalyticsTryItOutButtonClicked = () => { };
        public event Action AnalyticsBasicItemClicked = () => { };

        /// <summary>
        /// Used as the reference for DownExtendItem, UpExtendItem and DownBasicItem, which place
        /// nodes one step below or above the fade node.
        /// </summary>
        public int TutorialFadeNodeDrawOrder
        {
            get { return _tutorialFadeNode.DrawOrder; }
            set { _tutorialFadeNode.DrawOrder = value; }
        }

        public int ClothesTryItDrawOrder => _clothesTryIt.DrawOrder;

        /// <summary>
        /// The body uses _tutorialFadeNode, _tryItBtn and the other scene nodes, so it relies on
        /// the base constructor having already run InitializeComponents.
        /// </summary>
        public ClansMascotListItem(AbstractNode node,
                                          Monosyne.Content.IHierarchicContentManager contentManager,
                                          IMascotItemViewFactory itemViewFactory,
                                          ClansMascotTutorialListItem tutorialItem,
                                          IFadeNodeFactory fadeFactory,
                                          ISkuIconFactory skuIconFactory) : base(node, contentManager)
        {
            _itemViewFactory = itemViewFactory;
            _skuIconFactory = skuIconFactory;
            _cancellationToken = _cancellationTokenSource.Token;
            // The tutorial helper gets a reference to this view. The row keeps the object that
            // WithView returns, not the original argument.
            _tutorialItem = tutorialItem.WithView(this);
            // The fade overlay built by the factory is added under the tutorial fade node once.
            // The node starts hidden, and a tutorial step can show it later through
            // ShowTutorialFadeNode.
            _tutorialFadeNode.AddChild(fadeFactory.Create(0.85f));
            HideTutorialFadeNode();
            Subscribe();
        }

        /// <summary>
        /// Button handlers are attached once in the constructor and removed only in Unsubscribe
        /// during Dispose. Model handlers are managed separately by SetData.
        /// </summary>
        private void Subscribe()
        {
            _tryItBtn.Clicked += OnTryItBtnClicked;
            _someMascotProgressBtn.Clicked += OnBasicItemClicked;
            _buyBtn.Clicked += OnBuyBtnClicked;
        }

        public ContainerNode TutorialMascotHolder => _tutorialFadeNode;

        /// <summary>
        /// Also detaches from the bound model, so a model that outlives the row cannot call back
        /// into a disposed view.
        /// </summary>
        private void Unsubscribe()
        {
            _tryItBtn.Clicked -= OnTryItBtnClicked;
            _someMascotProgressBtn.Clicked -= OnBasicItemClicked;
            _buyBtn.Clicked -= OnBuyBtnClicked;
            if (_model != null)
            {
                _model.ItemBought -= OnItemBought;
                _model.TryItButtonStateChanged -= OnTryItButtonStateChanged;
            }
        }

        /// <summary>
        /// Asks the model for the Buy state. The layout only changes when the model's
        /// TryItButtonStateChanged reaches OnTryItButtonStateChanged. This needs a bound model,
        /// because _model is used without a null check.
        /// </summary>
        private void OnTryItBtnClicked()
        {
            _model.SetTryItButtonState(ClansMascotTryItButtonState.Buy);
            _tutorialItem.TryItButtonClicked();
            AnalyticsTryItOutButtonClicked();
        }

        /// <summary>
        /// The tutorial can block this click. When IsBasicClickEnabled is false, nothing changes
        /// and no analytics event is raised.
        /// </summary>
        private void OnBasicItemClicked()
        {
            if (_tutorialItem.IsBasicClickEnabled)
            {
                _model.SetTryItButtonState(ClansMascotTryItButtonState.TryIt);
                AnalyticsBasicItemClicked();
            }
        }

        /// <summary>
        /// A buy click counts only while the model is in the Buy state. In any other state the
        /// click is ignored, and the buy timer keeps running.
        /// </summary>
        private void OnBuyBtnClicked()
        {
            if (_model.ExtendButtonState == ClansMascotTryItButtonState.Buy)
            {
                Log.Info($"Clicked the buy button for itemId = '{_model.ExtendItemId}'.");
                _model.StopBuyButtonTimer();
                AnalyticsBuyButtonClicked(_model);
            }
        }

        /// <summary>
        /// tag is not used here. Handlers on the previous model are removed before the new model's
        /// handlers are added. Without that, a reused row would still react to its old model.
        /// Binding the same model twice therefore still leaves a single subscription. A null model
        /// throws at the first subscription.
        /// </summary>
        public void SetData(ClansMascotScrollItemModel model, int tag)
        {
            if (_model != null)
            {
                _model.ItemBought -= OnItemBought;
                _model.TryItButtonStateChanged -= OnTryItButtonStateChanged;
            }
            _model = model;
            _model.ItemBought += OnItemBought;
            _model.TryItButtonStateChanged += OnTryItButtonStateChanged;
            // This call is not awaited, so SetData returns while reward icons may still be
            // loading. AddRewardItems checks afterwards that this model is still bound.
            HandleItemState(model);
            HideTutorialFadeNode();
            _extendBuyTxt.TextRenderer.Text = model.ExtendGemsPrice;
            // The top text is copied from one of two template text nodes in the scene, chosen by
            // IsBonusItem.
            _tryExtendTopTxt.TextRenderer.Text = model.IsBonusItem ? TryExtendBonusTxtText : TryExtendCommonTxtText;
        }

        /// <summary>
        /// Picks the row layout from ItemState. Only the Progress branch waits on anything (the
        /// reward icons). Since this method is async, the exception for an unknown state is stored
        /// in the returned Task and is not thrown out of SetData.
        /// </summary>
        private async Task HandleItemState(ClansMascotScrollItemModel model)
        {
            switch (model.ItemState)
            {
                case ClanMascotItemScrollState.Hidden:
                    ItemContent_Hidden();
                    break;
                case ClanMascotItemScrollState.Progress:
                    ItemContent_BasicProgress();
                    UpdateMascotProgressBar(model);
                    ShowBasicItemImage(model.BasicItemId);
                    ShowExtendItemImage(model.ExtendItemId);
                    await AddRewardItems();
                    break;
                // A finished basic item first shows the try-extend layout. If the model already
                // holds the Buy state, for example after the row is rebound to the same model, it
                // then jumps straight to the static buy layout instead of showing the animated
                // one.
                case ClanMascotItemScrollState.Complete:
                    ItemContent_BasicTryExtend();
                    ShowBasicItemImage(model.BasicItemId);
                    ShowExtendItemImage(model.ExtendItemId);
                    if(model.ExtendButtonState == ClansMascotTryItButtonState.Buy)
                        ItemContent_BasicBuyExtendStatic();
                    break;
                // The Extend layout refreshes only the extend image. The basic item container
                // keeps whatever it showed before.
                case ClanMascotItemScrollState.Extend:
                    ItemContent_ExtendedStatic();
                    ShowExtendItemImage(model.ExtendItemId);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Called by the model when its try-it state changes. TryIt goes back to the try-extend
        /// layout, and Buy moves to the animated buy layout. Any other value throws.
        /// </summary>
        private void OnTryItButtonStateChanged(ClansMascotTryItButtonState state, ClansMascotScrollItemModel model)
        {
            switch (state)
            {
                case ClansMascotTryItButtonState.TryIt:
                    ItemContent_ReturnBasicTryExtend();
                    break;
                case ClansMascotTryItButtonState.Buy:
                    ItemContent_BasicBuyExtend();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }

        /// <summary>
        /// Compares by reference, so a different model instance with equal data still counts as a
        /// different model.
        /// </summary>
        public bool IsUseModel(ClansMascotScrollItemModel model)
        {
            return ReferenceEquals(_model, model);
        }

        /// <summary>
        /// A finished purchase plays the animated extended transition. HandleItemState, by
        /// contrast, uses the static extended state when it binds a model that is already extended.
        /// </summary>
        private void OnItemBought()
        {
            ItemContent_Extended();
        }

        /// <summary>
        /// The container is cleared first so a reused row never shows the previous model's item. An
        /// empty or null id leaves the container empty and blanks the name.
        /// </summary>
        private void ShowBasicItemImage(string itemId)
        {
            _basicThingContainer.RemoveAllChildren(ComponentRemoveMode.HideAtDrawingOrHide);
            if (string.IsNullOrEmpty(itemId))
            {
                _itemName.TextRenderer.Text = string.Empty;
                return;
            }

            var itemView = _itemViewFactory.Create(itemId);
            _basicThingContainer.AddChild(itemView.GetView);
            _itemName.TextRenderer.Text = itemView.Name;
        }
        
        /// <summary>
        /// Same pattern as ShowBasicItemImage, except the item name goes to both extended name
        /// texts, which always show the same string.
        /// </summary>
        private void ShowExtendItemImage(string itemId)
        {
            _extendThingContainer.RemoveAllChildren(ComponentRemoveMode.HideAtDrawingOrHide);

            if (string.IsNullOrEmpty(itemId))
            {
                SetExtendText(string.Empty);
                return;
            }

            var itemView = _itemViewFactory.Create(itemId);
            _extendThingContainer.AddChild(itemView.GetView);
            _itemNameExtendedTxt.TextRenderer.Text = itemView.Name;
            _itemNameTryItExtendedTxt.TextRenderer.Text = _itemNameExtendedTxt.TextRenderer.Text;
        }

        /// <summary>
        /// Keeps the two extended name texts identical, the same way ShowExtendItemImage does.
        /// </summary>
        private void SetExtendText(string text)
        {
            _itemNameExtendedTxt.TextRenderer.Text = text;
            _itemNameTryItExtendedTxt.TextRenderer.Text = _itemNameExtendedTxt.TextRenderer.Text;
        }

        /// <summary>
        /// The bar gets the model's Progress value, while the two labels show BasicProgress and
        /// BasicGoal formatted as comma-separated numbers. These are separate model values, so the
        /// bar and the labels are set independently.
        /// </summary>
        private void UpdateMascotProgressBar(ClansMascotScrollItemModel model)
        {
            _mascotProgress.Numeric.Value = model.Progress;
            _earnedMascotProgressPointsTxt.TextRenderer.Text = model.BasicProgress.ToCommaSeparatedString();
            _goalMascotProgressPointsTxt.TextRenderer.Text = model.BasicGoal.ToCommaSeparatedString();
        }

        /// <summary>
        /// The tutorial steps are handled by the tutorial helper. Steps one and three and the
        /// bought tooltip accept a token, but the second step takes none.
        /// </summary>
        public async Task ShowFirstTutorialStep(CancellationToken disposeToken)
        {
            await _tutorialItem.ShowFirstTutorialStep(disposeToken);
        }

        public async Task ShowBoughtTutorialTooltip(CancellationToken disposeToken)
        {
            await _tutorialItem.ShowBoughtTutorialStep(disposeToken);
        }

        public async Task ShowSecondTutorialStep()
        {
            await _tutorialItem.ShowSecondTutorialStep();
        }

        /// <summary>
        /// Returns the model bound when the step finishes. If SetData ran during the step, that is
        /// the new model, not the one bound when the step started.
        /// </summary>
        public async Task<ClansMascotScrollItemModel> ShowThirdTutorialStep(CancellationToken disposeToken)
        {
            await _tutorialItem.ShowThirdTutorialStep(disposeToken);
            return _model;
        }

        /// <summary>
        /// Puts the try-on panel and the try-it button's parent one step below the fade node's draw
        /// order. For example, with a fade order of 10 both get 9, and UpExtendItem would give them
        /// 11.
        /// </summary>
        public void DownExtendItem()
        {
            _clothesTryIt.DrawOrder = TutorialFadeNodeDrawOrder - 1;
            _tryItBtn.Parent.DrawOrder = TutorialFadeNodeDrawOrder - 1;
        }

        public void UpExtendItem()
        {
            _clothesTryIt.DrawOrder = TutorialFadeNodeDrawOrder + 1;
            _tryItBtn.Parent.DrawOrder = TutorialFadeNodeDrawOrder + 1;
        }

        public AbstractNode TryItButton => _tryItBtn;

        public void HideTutorialFadeNode()
        {
            _tutorialFadeNode.Hidden = true;
        }

        public void ShowTutorialFadeNode()
        {
            _tutorialFadeNode.Hidden = false;
        }

        /// <summary>
        /// Lowers only the item tab and the basic mark. Nothing here raises them again.
        /// </summary>
        public void DownBasicItem()
        {
            _itemTab.DrawOrder = TutorialFadeNodeDrawOrder - 1;
            _basicMark.DrawOrder = TutorialFadeNodeDrawOrder - 1;
        }

        /// <summary>
        /// The icons are cleared up front so a model without reward units shows no stale icons. A
        /// null or empty unit collection returns right after that clear.
        /// </summary>
        private async Task AddRewardItems()
        {
            _containerRewardIcons.RemoveAllChildren(ComponentRemoveMode.HideAtDrawingOrHide);
            if (_model.BundleSkuUnitModels.IsNullOrEmpty())
                return;
            
            // Records which model this request belongs to, so the result can be dropped if SetData
            // binds another model while the icons are being created.
            var requestedModel = _model;
            var items = await _skuIconFactory.CreateManyWithViewAsync<ClansMascotItemRewardView, BundleSkuUnitModel>(_model.BundleSkuUnitModels, _model.AssetId, _cancellationTokenSource.Token);
            // This view may have been disposed or bound to another model while the icons were being
            // created. In that case the new views belong to nobody, so they are disposed here and
            // nothing is attached.
            if (_cancellationToken.IsCancellationRequested || !ReferenceEquals(requestedModel, _model))
            {
                items?.Each(view => view.DisposeIfNotNull());
                return;
            }

            // Cleared again because another call for the same model may have finished and attached
            // icons while this one was waiting.
            _containerRewardIcons.RemoveAllChildren(ComponentRemoveMode.HideAtDrawingOrHide);
            var previousSize = 0;
            // Places the icons in a row from left to right, each starting where the previous one
            // ends. With widths 40, 50 and 60, the x positions are 0, 40 and 90.
            for (int i = 0; i < items.Length; i++)
            {
                previousSize = i == 0 ? 0 : previousSize + items[i - 1].GetItemWidth();
                var item = items[i];
                _containerRewardIcons.AddChild(item);
                item.SetPositionX(previousSize);
            }
        }

        /// <summary>
        /// The cancellation check makes a second Dispose return early. Cancelling comes first so
        /// that a pending AddRewardItems sees cancellation and disposes its icons instead of
        /// attaching them. After that come the handler removal, the buy timer stop, the tutorial
        /// helper's own Dispose and finally the base Dispose.
        /// </summary>
        public override void Dispose()
        {
            if (_cancellationToken.IsCancellationRequested)
                return;
            
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            Unsubscribe();
            _model?.StopBuyButtonTimer();
            _tutorialItem.Dispose();
            base.Dispose();
        }

        #region Node State Methods

        #region _itemState = itemContent
        
        /// <summary>
        /// Each method in this region posts a named event to one node's state machine from the
        /// scene. The strings must match the scene's event names exactly, including case.
        /// HandleItemState, OnTryItButtonStateChanged and OnItemBought choose which itemContent
        /// event is sent.
        /// </summary>
        public void ItemContent_Hidden()
        {
            _itemContent.PostStateMachineEvent("hidden");
        }

        public void ItemContent_BasicProgress()
        {
            _itemContent.PostStateMachineEvent("basicProgress");
        }

        public void ItemContent_BasicTryExtend()
        {
            _itemContent.PostStateMachineEvent("basicTryExtend");
        }

        public void ItemContent_BasicBuyExtend()
        {
            _itemContent.PostStateMachineEvent("basicBuyExtend");
        }

        public void ItemContent_BasicBuyExtendStatic()
        {
            _itemContent.PostStateMachineEvent("basicBuyExtendStatic");
        }

        public void ItemContent_ReturnBasicTryExtend()
        {
            _itemContent.PostStateMachineEvent("returnBasicTryExtend");
        }

        public void ItemContent_Extended()
        {
            _itemContent.PostStateMachineEvent("extended");
        }
        
        public void ItemContent_ExtendedStatic()
        {
            _itemContent.PostStateMachineEvent("extendedStatic");
        }
        #endregion

        #region _itemTabState = itemTab
        /// <summary>
        /// Item tab events. No code here calls these methods; they are public for other code to
        /// drive the tab.
        /// </summary>
        public void ItemTab_HiddenProgressTab()
        {
            _itemTab.PostStateMachineEvent("hiddenProgressTab");
        }

        public void ItemTab_ProgressTab()
        {
            _itemTab.PostStateMachineEvent("progressTab");
        }

        public void ItemTab_TryExtendTab()
        {
            _itemTab.PostStateMachineEvent("tryExtendTab");
        }

        public void ItemTab_ExtendedTab()
        {
            // This name starts with an upper-case letter, unlike the other events, and is posted
            // exactly as written.
            _itemTab.PostStateMachineEvent("ExtendedTab");
        }

        public void ItemTab_Empty()
        {
            _itemTab.PostStateMachineEvent("empty");
        }
        #endregion

        #region _basicTooltipState = basicTooltip
        /// <summary>
        /// The four tooltip groups in this and the following regions each offer the same empty,
        /// show, static and hide events on their own node.
        /// </summary>
        public void BasicTooltip_Empty()
        {
            _basicTooltip.PostStateMachineEvent("empty");
        }

        public void BasicTooltip_ShowTooltip()
        {
            _basicTooltip.PostStateMachineEvent("showTooltip");
        }

        public void BasicTooltip_StaticTooltip()
        {
            _basicTooltip.PostStateMachineEvent("staticTooltip");
        }

        public void BasicTooltip_HideTooltip()
        {
            _basicTooltip.PostStateMachineEvent("hideTooltip");
        }
        #endregion

        #region _someMascotProgressBtnState = someMascotProgressBtn
        /// <summary>
        /// Resets the progress button's state machine with its up event. TryItBtn_Up and BuyBtn_Up
        /// do the same for their buttons.
        /// </summary>
        public void SomeMascotProgressBtn_Up()
        {
            _someMascotProgressBtn.PostStateMachineEvent("up");
        }
        #endregion
        
        #region _clothesTryItState = clothesTryIt
        public void ClothesTryIt_Static()
        {
            _clothesTryIt.PostStateMachineEvent("static");
        }

        public void ClothesTryIt_Anim()
        {
            _clothesTryIt.PostStateMachineEvent("anim");
        }
        #endregion

        #region _tryItTooltipState = tryItTooltip
        public void TryItTooltip_Empty()
        {
            _tryItTooltip.PostStateMachineEvent("empty");
        }

        public void TryItTooltip_ShowTooltip()
        {
            _tryItTooltip.PostStateMachineEvent("showTooltip");
        }

        public void TryItTooltip_StaticTooltip()
        {
            _tryItTooltip.PostStateMachineEvent("staticTooltip");
        }

        public void TryItTooltip_HideTooltip()
        {
            _tryItTooltip.PostStateMachineEvent("hideTooltip");
        }
        #endregion
        
        #region _buyTooltipState = buyTooltip
        public void BuyTooltip_Empty()
        {
            _buyTooltip.PostStateMachineEvent("empty");
        }

        public void BuyTooltip_ShowTooltip()
        {
            _buyTooltip.PostStateMachineEvent("showTooltip");
        }

        public void BuyTooltip_StaticTooltip()
        {
            _buyTooltip.PostStateMachineEvent("staticTooltip");
        }

        public void BuyTooltip_HideTooltip()
        {
            _buyTooltip.PostStateMachineEvent("hideTooltip");
        }
        #endregion
        
        #region _extendedTooltipState = extendedTooltip
        public void ExtendedTooltip_Empty()
        {
            _extendedTooltip.PostStateMachineEvent("empty");
        }

        public void ExtendedTooltip_ShowTooltip()
        {
            _extendedTooltip.PostStateMachineEvent("showTooltip");
        }

        public void ExtendedTooltip_StaticTooltip()
        {
            _extendedTooltip.PostStateMachineEvent("staticTooltip");
        }

        public void ExtendedTooltip_HideTooltip()
        {
            _extendedTooltip.PostStateMachineEvent("hideTooltip");
        }
        #endregion

        #region _tryItBtnState = tryItBtn
        public void TryItBtn_Up()
        {
            _tryItBtn.PostStateMachineEvent("up");
        }
        #endregion

        #region _buyBtnState = buyBtn
        public void BuyBtn_Up()
        {
            _buyBtn.PostStateMachineEvent("up");
        }
        #endregion
        #endregion

        #region hidden methods
        /// <summary>
        /// Looks up each node under its own parent rather than from the root. Parents are assigned
        /// before their children because the child lookups use them. Several ids appear under more
        /// than one tooltip, such as activStepTxt1_2 and activStep, and scoping the search to the
        /// parent tells those copies apart. The base implementation runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _itemContent = _sceneObject.FindById<ControlNode>("itemContent");
            _texts = _itemContent.FindById<ControlNode>("texts");
            _hiddenTxtItem = _itemContent.FindById<BitmapTextNode>("hiddenTxtItem");
            _itemName = _itemContent.FindById<BitmapTextNode>("itemName");
            _tutorialFadeNode = _itemContent.FindById<ContainerNode>("tutorialFadeNode");
            _itemTab = _itemContent.FindById<ControlNode>("itemTab");
            _tryExtendBottomTxt = _itemContent.FindById<BitmapTextNode>("tryExtendBottomTxt");
            _extendTopTxt = _itemContent.FindById<BitmapTextNode>("ExtendTopTxt");
            _tryExtendTopTxt = _itemContent.FindById<BitmapTextNode>("tryExtendTopTxt");
            _itemNameExtendedTxt = _itemContent.FindById<BitmapTextNode>("itemNameExtendedTxt");
            _clothesTryIt = _itemContent.FindById<ControlNode>("clothesTryIt");
            _basicMark = _itemContent.FindById<RenderStatesNode>("basicMark");
            _tryItBtn = _itemContent.FindById<ButtonNode>("tryItBtn");
            _itemNameTryItExtendedTxt = _itemContent.FindById<BitmapTextNode>("itemNameTryItExtendedTxt");
            _buyExtendBottomTxt = _itemContent.FindById<BitmapTextNode>("BuyExtendBottomTxt");
            _buyExtendTopTxt = _itemContent.FindById<BitmapTextNode>("BuyExtendTopTxt");
            _buyBtn = _itemContent.FindById<ButtonNode>("buyBtn");
            _tryExtendBonusTxt = _texts.FindById<BitmapTextNode>("tryExtendBonusTxt");
            _tryExtendCommonTxt = _texts.FindById<BitmapTextNode>("tryExtendCommonTxt");
            _basicTooltip = _itemTab.FindById<ControlNode>("basicTooltip");
            _mascotProgress = _itemTab.FindById<ProgressBarNode>("mascotProgress");
            _basicThingContainer = _itemTab.FindById<ContainerNode>("basicThingContainer");
            _containerRewardIcons = _itemTab.FindById<ContainerNode>("containerRewardIcons");
            _layoutGroup = _itemTab.FindById<LinearLayoutGroupNode>("layoutGroup");
            _someMascotProgressBtn = _itemTab.FindById<ButtonNode>("someMascotProgressBtn");
            _tryItTooltip = _clothesTryIt.FindById<ControlNode>("tryItTooltip");
            _buyTooltip = _clothesTryIt.FindById<ControlNode>("buyTooltip");
            _extendedTooltip = _clothesTryIt.FindById<ControlNode>("extendedTooltip");
            _extendThingContainer = _clothesTryIt.FindById<ContainerNode>("extendThingContainer");
            _tryItTxt = _tryItBtn.FindById<BitmapTextNode>("tryItTxt");
            _extendBuyTxt = _buyBtn.FindById<BitmapTextNode>("extendBuyTxt");
            _basicTxt1Tooltip = _basicTooltip.FindById<BitmapTextNode>("basicTxt1Tooltip");
            _basicTxt2Tooltip = _basicTooltip.FindById<BitmapTextNode>("basicTxt2Tooltip");
            _basicTxt3Tooltip = _basicTooltip.FindById<BitmapTextNode>("basicTxt3Tooltip");
            _goalMascotProgressPointsTxt = _layoutGroup.FindById<BitmapTextNode>("goalMascotProgressPointsTxt");
            _earnedMascotProgressPointsTxt = _layoutGroup.FindById<BitmapTextNode>("earnedMascotProgressPointsTxt");
            _tryItTxt1Tooltip = _tryItTooltip.FindById<BitmapTextNode>("tryItTxt1Tooltip");
            _tryItTxt2Tooltip = _tryItTooltip.FindById<BitmapTextNode>("tryItTxt2Tooltip");
            _tryItTxt3Tooltip = _tryItTooltip.FindById<BitmapTextNode>("tryItTxt3Tooltip");
            _tryItTxt4Tooltip = _tryItTooltip.FindById<BitmapTextNode>("tryItTxt4Tooltip");
            _tryItTxt5Tooltip = _tryItTooltip.FindById<BitmapTextNode>("tryItTxt5Tooltip");
            _tryItTxt6Tooltip = _tryItTooltip.FindById<BitmapTextNode>("tryItTxt6Tooltip");
            _tryItTxt7Tooltip = _tryItTooltip.FindById<BitmapTextNode>("tryItTxt7Tooltip");
            _buyTxt1Tooltip = _buyTooltip.FindById<BitmapTextNode>("buyTxt1Tooltip");
            _buyTxt2Tooltip = _buyTooltip.FindById<BitmapTextNode>("buyTxt2Tooltip");
            _buyTxt3Tooltip = _buyTooltip.FindById<BitmapTextNode>("buyTxt3Tooltip");
            _buyTxt4Tooltip = _buyTooltip.FindById<BitmapTextNode>("buyTxt4Tooltip");
            _activStepTxt2_2 = _buyTooltip.FindById<BitmapTextNode>("activStepTxt2_2");
            _buyTxt5Tooltip = _buyTooltip.FindById<BitmapTextNode>("buyTxt5Tooltip");
            _extendedTxt2Tooltip = _extendedTooltip.FindById<MultilineBitmapTextNode>("extendedTxt2Tooltip");
            _extendedTxt3Tooltip = _extendedTooltip.FindById<BitmapTextNode>("extendedTxt3Tooltip");
            _extendedTxt4Tooltip = _extendedTooltip.FindById<BitmapTextNode>("extendedTxt4Tooltip");
            _extendedTxt5Tooltip = _extendedTooltip.FindById<BitmapTextNode>("extendedTxt5Tooltip");
            _extendedTxt1Tooltip = _extendedTooltip.FindById<BitmapTextNode>("extendedTxt1Tooltip");
            _basicTooltipactivStepTxt1_2 = _basicTooltip.FindById<BitmapTextNode>("activStepTxt1_2");
            _extendedTooltipactivStepTxt1_2 = _extendedTooltip.FindById<BitmapTextNode>("activStepTxt1_2");
            _buyTooltipactivStep = _buyTooltip.FindById<BitmapTextNode>("activStep");
            _extendedTooltipactivStep = _extendedTooltip.FindById<BitmapTextNode>("activStep");
            base.InitializeComponents();
        }

        /// <summary>
        /// These two nodes act as text templates. Their displayed text is read when SetData chooses
        /// the top try-extend caption, so the wording comes from the scene rather than from code.
        /// </summary>
        public string TryExtendBonusTxtText => _tryExtendBonusTxt.GetVisualText();

        public string TryExtendCommonTxtText => _tryExtendCommonTxt.GetVisualText();
        #endregion
    }
}
