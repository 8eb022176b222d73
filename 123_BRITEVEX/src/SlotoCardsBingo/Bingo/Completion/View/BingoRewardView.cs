/*
 * Drives the bingo reward popup. It looks up named scene nodes, wires the OK button and a touch
 * area to the CollectClicked and ViewClicked events, and exposes methods that post named events to
 * each node's state machine to switch its visual state. The constructor hosts a prize badge under
 * the prize holder, which receives the total coin text and coin state, and builds one item view
 * per reward type. OnInitialize sets the three status labels and the three-piece layout, and
 * HideSpecialBingo can later switch it to two pieces.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.View
{
    /// <summary>
    /// The attribute names the scene file this popup is built from, so every id looked up in
    /// InitializeComponents has to exist in that scene.
    /// </summary>
    [SceneResource("SlotoCardsBingo/PopUps/sceneBingoRewardPopUp.object")]
    public class BingoRewardView : PopupV3<bool>, IBingoRewardView
    {
        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action CollectClicked = () => { };
        public event Action ViewClicked = () => { };

        /// <summary>
        /// Created and attached under _prizeValueHolder in the constructor and detached again in
        /// OnDeinitialize; the total-coins text and state calls are forwarded to it.
        /// </summary>
        private readonly BingoRewardPrizeBadgeView _prizeBadgeView;
        /// <summary>
        /// Holds three entries, Regular, Special and Full, which are filled in the constructor and
        /// not changed afterwards.
        /// </summary>
        private readonly Dictionary<RewardItemViewType, BingoRewardItemView> _rewardViewItems;

        #region Node Fields
        /// <summary>
        /// Each field is assigned by FindById in InitializeComponents; the nested ones hang off the
        /// three reward nodes and their multiplier children.
        /// </summary>
        public ControlNode _totalBingoBGCon;
        public ControlNode _coinsBGConditions;
        public ControlNode _bingoRewardStatus;
        public ContainerNode _prizeValueHolder;
        public WidgetNode _touchObject;
        public ControlNode _collectBtnContainer;
        public ButtonNode _closeBtn;
        public ControlNode _bingo;
        public ControlNode _goldenBingo;
        public ControlNode _totalBingo;
        public ButtonNode _okBtn;
        public SpriteNode _hover2;
        public ControlNode _bingotxtStatusReword;
        public ControlNode _goldenBingotxtStatusReword;
        public ControlNode _totalBingotxtStatusReword;
        public ControlNode _bingooutlineBingoCondition;
        public ControlNode _goldenBingooutlineBingoCondition;
        public ControlNode _totalBingooutlineBingoCondition;
        public ControlNode _bingomultiplierTxt;
        public ControlNode _goldenBingomultiplierTxt;
        public ControlNode _totalBingomultiplierTxt;
        public ControlNode _bingomultiplierTxtmultiplierValueConditions;
        public ControlNode _goldenBingomultiplierTxtmultiplierValueConditions;
        public ControlNode _totalBingomultiplierTxtmultiplierValueConditions;
        public BitmapTextNode _bingomultiplierTxtmultiplierValueConditionsmultiplierNum;
        public BitmapTextNode _goldenBingomultiplierTxtmultiplierValueConditionsmultiplierNum;
        public BitmapTextNode _totalBingomultiplierTxtmultiplierValueConditionsmultiplierNum;

        #endregion

        /// <summary>
        /// The body dereferences node fields such as _closeBtn and _prizeValueHolder, so
        /// InitializeComponents must have filled them before it runs, or these lines throw a
        /// NullReferenceException.
        /// </summary>
        public BingoRewardView(ContainerNode node, IHierarchicContentManager contentManager, UIFactory uiFactory) : base(node, contentManager)
        {
            HandleCloseButton(_closeBtn);

            _prizeBadgeView = uiFactory.CreateAndInitialize<BingoRewardPrizeBadgeView>();
            _prizeValueHolder.AddChild(_prizeBadgeView);

            // Clicking OK raises CollectClicked, while the close button is handled separately by
            // HandleCloseButton.
            _okBtn.Clicked += () => CollectClicked();
            // The touch arguments are ignored, so every touch event the widget reports raises
            // ViewClicked, not only a tap.
            _touchObject.TouchEvent += (w, t) => ViewClicked();

            // Regular maps to the plain bingo node and Special to the golden one, each with its
            // multiplier show and hide methods and multiplier nodes; Full gets no-op callbacks and
            // null multiplier nodes, so code using that item cannot rely on a multiplier display.
            _rewardViewItems = new Dictionary<RewardItemViewType, BingoRewardItemView>
            {
                {RewardItemViewType.Regular, new BingoRewardItemView(_bingo, BingomultiplierTxt_Show, BingomultiplierTxt_Hide,  
                    _bingomultiplierTxtmultiplierValueConditions, _bingomultiplierTxtmultiplierValueConditionsmultiplierNum)},
                {RewardItemViewType.Special, new BingoRewardItemView(_goldenBingo, GoldenBingomultiplierTxt_Show, GoldenBingomultiplierTxt_Hide,  
                    _goldenBingomultiplierTxtmultiplierValueConditions, _goldenBingomultiplierTxtmultiplierValueConditionsmultiplierNum)},
                {RewardItemViewType.Full, new BingoRewardItemView(_totalBingo, () => {}, () => {}, null, null)},
            };

        }
        /// <summary>
        /// Puts each reward node's status label into its own text state and selects the three-piece
        /// layout, so a freshly initialized popup shows all three reward parts.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            BingotxtStatusReword_Bingo();
            GoldenBingotxtStatusReword_Golden();
            TotalBingotxtStatusReword_Total();
            BingoRewardStatus_ThreePieces();

        }
        /// <summary>
        /// The badge is detached from the prize holder first, then the popup from its own parent,
        /// and only then does base teardown run.
        /// </summary>
        protected override void OnDeinitialize()
        {
            _prizeBadgeView.DetachFromParent();
            this.DetachFromParent();
            base.OnDeinitialize();
        }

        /// <summary>
        /// Throws KeyNotFoundException for any enum value other than the three keys added in the
        /// constructor.
        /// </summary>
        public IBingoRewardItemView GetRewardItem(RewardItemViewType type) => _rewardViewItems[type];
        public void SetTotalCoinsValue(string totalRewardStr) => _prizeBadgeView.SetToTalReward(totalRewardStr);
        /// <summary>
        /// The task comes from the badge, so callers can await the coin-state transition before
        /// moving on.
        /// </summary>
        public Task SetTotalCoinsState(TotalCoinsViewState state) => _prizeBadgeView.SetCoinsState(state);

        /// <summary>
        /// Returns the prize holder's world-space position rather than its local one, so it can be
        /// compared with positions of nodes elsewhere in the scene.
        /// </summary>
        public Vector2D GetCoinsAnimationPosition() => _prizeValueHolder.TransformModel.WorldTransform.Position;
        /// <summary>
        /// Switches the status node from the three-piece layout set in OnInitialize to the
        /// two-piece one; nothing in this class switches it back.
        /// </summary>
        public void HideSpecialBingo() => BingoRewardStatus_TwoPieces();

        /// <summary>
        /// Unlike the TotalBingoBGCon_ methods, which post a string event, this sends a ParamEvent
        /// directly to the node's state machine, though the event names are the same.
        /// </summary>
        public void SetBackgroundState(RewardBackgroundState state)
        {
            string stateEvent = RewardBackgroundStateToEvent(state);
            _totalBingoBGCon.StateMachine.SendEvent(new ParamEvent<string>(stateEvent));
        }

        /// <summary>
        /// Off and FadeIn have their own events, and any other value, including one outside the
        /// declared members, maps to the repeating animation; for example FadeIn gives fadeInTBBg
        /// and an unlisted state gives repeatAnimTBBg.
        /// </summary>
        private static string RewardBackgroundStateToEvent(RewardBackgroundState state)
        {
            switch (state)
            {
                case RewardBackgroundState.Off:
                    return "off";

                case RewardBackgroundState.FadeIn:
                    return "fadeInTBBg";

                default:
                    return "repeatAnimTBBg";
            }
        }

        /// <summary>
        /// Passing true fades the collect button in and false hides it; the staticBtn state is
        /// reachable only through CollectBtnContainer_StaticBtn.
        /// </summary>
        public void SetCollectButtonActive(bool active)
        {
            if (active)
            {
                CollectBtnContainer_FadeInBtn();
            }
            else
            {
                CollectBtnContainer_Hide();
            }
        }

        /// <summary>
        /// These three use the same event names as SetBackgroundState but post them through
        /// PostStateMachineEvent.
        /// </summary>
        public void TotalBingoBGCon_Off()
        {
            _totalBingoBGCon.PostStateMachineEvent("off");
        }

        public void TotalBingoBGCon_FadeInTBBg()
        {
            _totalBingoBGCon.PostStateMachineEvent("fadeInTBBg");
        }

        public void TotalBingoBGCon_RepeatAnimTBBg()
        {
            _totalBingoBGCon.PostStateMachineEvent("repeatAnimTBBg");
        }

        /// <summary>
        /// Switches the coins background between its regular and total-bingo states.
        /// </summary>
        public void CoinsBGConditions_RegularBingo()
        {
            _coinsBGConditions.PostStateMachineEvent("regularBingo");
        }

        public void CoinsBGConditions_TotalBingo()
        {
            _coinsBGConditions.PostStateMachineEvent("totalBingo");
        }

        /// <summary>
        /// Posted from OnInitialize, while HideSpecialBingo posts the two-piece counterpart.
        /// </summary>
        public void BingoRewardStatus_ThreePieces()
        {
            _bingoRewardStatus.PostStateMachineEvent("threePieces");
        }
        
        public void BingoRewardStatus_TwoPieces()
        {
            _bingoRewardStatus.PostStateMachineEvent("twoPieces");
        }

        /// <summary>
        /// The four state methods of _bingo are mirrored below for _goldenBingo and _totalBingo
        /// with identical event names, so a state change has to be sent to each reward node
        /// separately.
        /// </summary>
        public void Bingo_DimmedFadein()
        {
            _bingo.PostStateMachineEvent("dimmedFadein");
        }

        public void Bingo_DimmedStatic()
        {
            _bingo.PostStateMachineEvent("dimmedStatic");
        }

        public void Bingo_FadeIn()
        {
            _bingo.PostStateMachineEvent("fadeIn");
        }

        public void Bingo_Enabled()
        {
            _bingo.PostStateMachineEvent("enabled");
        }

        /// <summary>
        /// Only the Bingo variant is used during OnInitialize; the other two let callers relabel
        /// the regular node.
        /// </summary>
        public void BingotxtStatusReword_Bingo()
        {
            _bingotxtStatusReword.PostStateMachineEvent("bingo");
        }

        public void BingotxtStatusReword_Golden()
        {
            _bingotxtStatusReword.PostStateMachineEvent("golden");
        }

        public void BingotxtStatusReword_Total()
        {
            _bingotxtStatusReword.PostStateMachineEvent("total");
        }

        /// <summary>
        /// These are the outline states for the regular node; the golden and total outline groups
        /// accept the same four event names.
        /// </summary>
        public void BingooutlineBingoCondition_Hide()
        {
            _bingooutlineBingoCondition.PostStateMachineEvent("hide");
        }

        public void BingooutlineBingoCondition_RegularBingo()
        {
            _bingooutlineBingoCondition.PostStateMachineEvent("regularBingo");
        }

        public void BingooutlineBingoCondition_GoldenBingo()
        {
            _bingooutlineBingoCondition.PostStateMachineEvent("goldenBingo");
        }

        public void BingooutlineBingoCondition_TotalBingo()
        {
            _bingooutlineBingoCondition.PostStateMachineEvent("totalBingo");
        }

        /// <summary>
        /// This pair is handed to the Regular reward item as its hide and show callbacks, so
        /// renaming or removing it changes that item's behaviour.
        /// </summary>
        public void BingomultiplierTxt_Hide()
        {
            _bingomultiplierTxt.PostStateMachineEvent("hide");
        }

        public void BingomultiplierTxt_Show()
        {
            _bingomultiplierTxt.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Event names are sent verbatim, so they must match the scene's state machine exactly,
        /// including spellings such as modeFaidIn and modeFaidOut.
        /// </summary>
        public void BingomultiplierTxtmultiplierValueConditions_ModeStatic()
        {
            _bingomultiplierTxtmultiplierValueConditions.PostStateMachineEvent("modeStatic");
        }

        public void BingomultiplierTxtmultiplierValueConditions_ModeFaidIn()
        {
            _bingomultiplierTxtmultiplierValueConditions.PostStateMachineEvent("modeFaidIn");
        }

        public void BingomultiplierTxtmultiplierValueConditions_ModeFaidOut()
        {
            _bingomultiplierTxtmultiplierValueConditions.PostStateMachineEvent("modeFaidOut");
        }

        public void GoldenBingo_DimmedFadein()
        {
            _goldenBingo.PostStateMachineEvent("dimmedFadein");
        }

        public void GoldenBingo_DimmedStatic()
        {
            _goldenBingo.PostStateMachineEvent("dimmedStatic");
        }

        public void GoldenBingo_FadeIn()
        {
            _goldenBingo.PostStateMachineEvent("fadeIn");
        }

        public void GoldenBingo_Enabled()
        {
            _goldenBingo.PostStateMachineEvent("enabled");
        }

        public void GoldenBingotxtStatusReword_Bingo()
        {
            _goldenBingotxtStatusReword.PostStateMachineEvent("bingo");
        }

        public void GoldenBingotxtStatusReword_Golden()
        {
            _goldenBingotxtStatusReword.PostStateMachineEvent("golden");
        }

        public void GoldenBingotxtStatusReword_Total()
        {
            _goldenBingotxtStatusReword.PostStateMachineEvent("total");
        }

        public void GoldenBingooutlineBingoCondition_Hide()
        {
            _goldenBingooutlineBingoCondition.PostStateMachineEvent("hide");
        }

        public void GoldenBingooutlineBingoCondition_RegularBingo()
        {
            _goldenBingooutlineBingoCondition.PostStateMachineEvent("regularBingo");
        }

        public void GoldenBingooutlineBingoCondition_GoldenBingo()
        {
            _goldenBingooutlineBingoCondition.PostStateMachineEvent("goldenBingo");
        }

        public void GoldenBingooutlineBingoCondition_TotalBingo()
        {
            _goldenBingooutlineBingoCondition.PostStateMachineEvent("totalBingo");
        }

        /// <summary>
        /// This pair is passed to the Special reward item as its hide and show callbacks.
        /// </summary>
        public void GoldenBingomultiplierTxt_Hide()
        {
            _goldenBingomultiplierTxt.PostStateMachineEvent("hide");
        }

        public void GoldenBingomultiplierTxt_Show()
        {
            _goldenBingomultiplierTxt.PostStateMachineEvent("show");
        }

        public void GoldenBingomultiplierTxtmultiplierValueConditions_ModeStatic()
        {
            _goldenBingomultiplierTxtmultiplierValueConditions.PostStateMachineEvent("modeStatic");
        }

        public void GoldenBingomultiplierTxtmultiplierValueConditions_ModeFaidIn()
        {
            _goldenBingomultiplierTxtmultiplierValueConditions.PostStateMachineEvent("modeFaidIn");
        }

        public void GoldenBingomultiplierTxtmultiplierValueConditions_ModeFaidOut()
        {
            _goldenBingomultiplierTxtmultiplierValueConditions.PostStateMachineEvent("modeFaidOut");
        }

        public void TotalBingo_DimmedFadein()
        {
            _totalBingo.PostStateMachineEvent("dimmedFadein");
        }

        public void TotalBingo_DimmedStatic()
        {
            _totalBingo.PostStateMachineEvent("dimmedStatic");
        }

        public void TotalBingo_FadeIn()
        {
            _totalBingo.PostStateMachineEvent("fadeIn");
        }

        public void TotalBingo_Enabled()
        {
            _totalBingo.PostStateMachineEvent("enabled");
        }

        public void TotalBingotxtStatusReword_Bingo()
        {
            _totalBingotxtStatusReword.PostStateMachineEvent("bingo");
        }

        public void TotalBingotxtStatusReword_Golden()
        {
            _totalBingotxtStatusReword.PostStateMachineEvent("golden");
        }

        public void TotalBingotxtStatusReword_Total()
        {
            _totalBingotxtStatusReword.PostStateMachineEvent("total");
        }

        public void TotalBingooutlineBingoCondition_Hide()
        {
            _totalBingooutlineBingoCondition.PostStateMachineEvent("hide");
        }

        public void TotalBingooutlineBingoCondition_RegularBingo()
        {
            _totalBingooutlineBingoCondition.PostStateMachineEvent("regularBingo");
        }

        public void TotalBingooutlineBingoCondition_GoldenBingo()
        {
            _totalBingooutlineBingoCondition.PostStateMachineEvent("goldenBingo");
        }

        public void TotalBingooutlineBingoCondition_TotalBingo()
        {
            _totalBingooutlineBingoCondition.PostStateMachineEvent("totalBingo");
        }

        /// <summary>
        /// These are not wired into the Full reward item, which gets no-op callbacks, so calling
        /// them directly is the only way to show or hide the total multiplier text.
        /// </summary>
        public void TotalBingomultiplierTxt_Hide()
        {
            _totalBingomultiplierTxt.PostStateMachineEvent("hide");
        }

        public void TotalBingomultiplierTxt_Show()
        {
            _totalBingomultiplierTxt.PostStateMachineEvent("show");
        }

        public void TotalBingomultiplierTxtmultiplierValueConditions_ModeStatic()
        {
            _totalBingomultiplierTxtmultiplierValueConditions.PostStateMachineEvent("modeStatic");
        }

        public void TotalBingomultiplierTxtmultiplierValueConditions_ModeFaidIn()
        {
            _totalBingomultiplierTxtmultiplierValueConditions.PostStateMachineEvent("modeFaidIn");
        }

        public void TotalBingomultiplierTxtmultiplierValueConditions_ModeFaidOut()
        {
            _totalBingomultiplierTxtmultiplierValueConditions.PostStateMachineEvent("modeFaidOut");
        }

        /// <summary>
        /// Besides these direct calls, SetCollectButtonActive uses Hide and FadeInBtn.
        /// </summary>
        public void CollectBtnContainer_Hide()
        {
            _collectBtnContainer.PostStateMachineEvent("hide");
        }

        public void CollectBtnContainer_FadeInBtn()
        {
            _collectBtnContainer.PostStateMachineEvent("fadeInBtn");
        }

        public void CollectBtnContainer_StaticBtn()
        {
            _collectBtnContainer.PostStateMachineEvent("staticBtn");
        }

        /// <summary>
        /// These post hover-sound and up states to the OK button's state machine, and the close
        /// button below has the same three.
        /// </summary>
        public void OkBtn_NoSoundHover()
        {
            _okBtn.PostStateMachineEvent("noSoundHover");
        }

        public void OkBtn_YesSoundHover()
        {
            _okBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void OkBtn_Up()
        {
            _okBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Lookups run parent before child: _bingo, _goldenBingo and _totalBingo are searched under
        /// _bingoRewardStatus, and their labels, outlines and multipliers under them, so moving a
        /// line above its parent's lookup would call FindById on null.
        /// </summary>
        protected override void InitializeComponents()
        {
                             _totalBingoBGCon = _sceneObject.FindById<ControlNode>("TotalBingoBGCon");
            _coinsBGConditions = _sceneObject.FindById<ControlNode>("CoinsBGConditions");
            _bingoRewardStatus = _sceneObject.FindById<ControlNode>("bingoRewardStatus");
             _prizeValueHolder = _sceneObject.FindById<ContainerNode>("prizeValueHolder");
                  _touchObject = _sceneObject.FindById<WidgetNode>("TouchObject");
           _collectBtnContainer = _sceneObject.FindById<ControlNode>("collectBtnContainer");
                     _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
                          _bingo = _bingoRewardStatus.FindById<ControlNode>("bingo");
                     _goldenBingo = _bingoRewardStatus.FindById<ControlNode>("goldenBingo");
                     _totalBingo = _bingoRewardStatus.FindById<ControlNode>("totalBingo");
                         _okBtn = _collectBtnContainer.FindById<ButtonNode>("okBtn");
                        _hover2 = _closeBtn.FindById<SpriteNode>("hover2");
              // The same ids, such as txtStatusReword and multiplierNum, occur under each reward
              // node, so searching from the right parent is what tells the three apart.
              _bingotxtStatusReword = _bingo.FindById<ControlNode>("txtStatusReword");
        _goldenBingotxtStatusReword = _goldenBingo.FindById<ControlNode>("txtStatusReword");
         _totalBingotxtStatusReword = _totalBingo.FindById<ControlNode>("txtStatusReword");
        _bingooutlineBingoCondition = _bingo.FindById<ControlNode>("outlineBingoCondition");
  _goldenBingooutlineBingoCondition = _goldenBingo.FindById<ControlNode>("outlineBingoCondition");
   _totalBingooutlineBingoCondition = _totalBingo.FindById<ControlNode>("outlineBingoCondition");
               _bingomultiplierTxt = _bingo.FindById<ControlNode>("multiplierTxt");
          _goldenBingomultiplierTxt = _goldenBingo.FindById<ControlNode>("multiplierTxt");
           _totalBingomultiplierTxt = _totalBingo.FindById<ControlNode>("multiplierTxt");
_bingomultiplierTxtmultiplierValueConditions = _bingomultiplierTxt.FindById<ControlNode>("multiplierValueConditions");
_goldenBingomultiplierTxtmultiplierValueConditions = _goldenBingomultiplierTxt.FindById<ControlNode>("multiplierValueConditions");
_totalBingomultiplierTxtmultiplierValueConditions = _totalBingomultiplierTxt.FindById<ControlNode>("multiplierValueConditions");
_bingomultiplierTxtmultiplierValueConditionsmultiplierNum = _bingomultiplierTxtmultiplierValueConditions.FindById<BitmapTextNode>("multiplierNum");
_goldenBingomultiplierTxtmultiplierValueConditionsmultiplierNum = _goldenBingomultiplierTxtmultiplierValueConditions.FindById<BitmapTextNode>("multiplierNum");
_totalBingomultiplierTxtmultiplierValueConditionsmultiplierNum = _totalBingomultiplierTxtmultiplierValueConditions.FindById<BitmapTextNode>("multiplierNum");
            // Base initialization runs only after every field above has been assigned.
            base.InitializeComponents();
        }
    }
}
