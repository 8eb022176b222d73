/*
 * Drives the board-complete popup. It binds named nodes of its scene, and when shown it picks a
 * first-board or later-board layout, toggles the card reward section and counts up the coin
 * reward. OnShow runs base.OnShow, then SetBoardState, then the reward toggle, then the coin
 * count, in that order. The remaining public methods each post one fixed event name to a node's
 * state machine.
 */
using SF.Common.UI;
using BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData;
using BRITEVEX.BoardGame.View;
using BRITEVEX.TextResources;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Snakes.Prizes.UI
{
    [SceneResource("SnlGame/Popups/WayToGo/sceneSnlWayToGoPopup@.object")]
    public class SnakeFinalCoinsPrizePopup : BaseBoardCoinsPrizePopup
    {
        /// <summary>
        /// It is compared with ==, which is an exact, case-sensitive match, so only this exact
        /// string selects the first-board layout.
        /// </summary>
        private const string FirstBoardName = "Board 1";

        public ControlNode _popup;
        public ControlNode _wayToGoSound;
        public MultilineBitmapTextNode _boardCompleteTitleTxt;
        public BitmapTextNode _rewardAmountTxt;
        public ControlNode _slotocardsReward;
        public ButtonNode _collectAndPlayBtn;
        public ButtonNode _closeBtn;
        public ContainerNode _containerCoinsAnimation;

        public SnakeFinalCoinsPrizePopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Both buttons share HandleCollectButton, so the close button runs the same path as
            // collect-and-play.
            HandleCollectButton(_closeBtn);
            HandleCollectButton(_collectAndPlayBtn);
        }

        public override ContainerNode CoinsAnimationContainerNode => _containerCoinsAnimation;

        public override void OnShow()
        {
            base.OnShow();

            SetBoardState(BoardName);

            // HasSlotoCardsPrizes comes from the base class; exactly one of the on or off events
            // is posted on every show.
            if (HasSlotoCardsPrizes)
            {
                SlotocardsReward_On();
            }
            else
            {
                SlotocardsReward_Off();
            }

            ShowCoinsCounting(RewardModel.Sku.GetData<CoinsSkuDataDto>().amount, _rewardAmountTxt, AppResources.Snake_FinalPrize_WinAmount);
        }

        private void SetBoardState(string boardName)
        {
            // For example, Board 1 posts showFirstBoard and the up1 button event and leaves the
            // title text as the scene has it. Board 3, board 1 or null instead post show and write
            // the title; string.Format turns a null name into empty text.
            if (boardName == FirstBoardName)
            {
                Popup_ShowFirstBoard();
                CollectAndPlayBtn_Up1();
            }
            else
            {
                Popup_Show();
                SetBoardName(boardName);
            }
        }

        private void SetBoardName(string boardName)
        {
            // Only reached for boards other than the first; the board name is the single argument
            // of the board-name format.
            _boardCompleteTitleTxt.TextBlockRenderer.Text = string.Format(AppResources.Snake_FinalPrize_BoardName, boardName);
        }

        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }
        public void Popup_ShowFirstBoard()
        {
            _popup.PostStateMachineEvent("showFirstBoard");
        }
        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }
        public void SlotocardsReward_Off()
        {
            _slotocardsReward.PostStateMachineEvent("off");
        }
        public void SlotocardsReward_On()
        {
            _slotocardsReward.PostStateMachineEvent("on");
        }
        public void CollectAndPlayBtn_Up()
        {
            _collectAndPlayBtn.PostStateMachineEvent("up");
        }
        public void CollectAndPlayBtn_Up1()
        {
            _collectAndPlayBtn.PostStateMachineEvent("up1");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
        public void WayToGoSound_Off()
        {
            _wayToGoSound.PostStateMachineEvent("off");
        }
        public void WayToGoSound_Play()
        {
            _wayToGoSound.PostStateMachineEvent("play");
        }
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("Popup");
            _wayToGoSound = _sceneObject.FindById<ControlNode>("WayToGoSound");
            _boardCompleteTitleTxt = _popup.FindById<MultilineBitmapTextNode>("BoardCompleteTitleTxt");
            _rewardAmountTxt = _popup.FindById<BitmapTextNode>("RewardAmountTxt");
            _slotocardsReward = _popup.FindById<ControlNode>("SlotocardsReward");
            _collectAndPlayBtn = _popup.FindById<ButtonNode>("CollectAndPlayBtn");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _containerCoinsAnimation = _popup.FindById<ContainerNode>("containerCoinsAnimation");
            base.InitializeComponents();
        }
    }
}
