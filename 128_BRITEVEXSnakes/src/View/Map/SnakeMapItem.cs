/*
 * A reusable scroll-table cell that draws one BoardMapModel. SetData stores the model, refreshes
 * the reward text, multiplier percentage and preview image, then picks a layout from the model's
 * State through a dictionary of four view methods. Each view method posts named state-machine
 * events to scene nodes and shows or hides the reward, button and completed containers directly. A
 * state with no dictionary entry changes no layout, so a reused cell keeps the layout of its
 * previous model. The play button raises PlayNowEvent.
 */
using SF.Common.Extensions;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView.V3;
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Linq.Extras;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.TextResources;

namespace BRITEVEX.Snakes.View.Map
{
    [SceneResource("SnlGame/Popups/ProgressionMap/sceneSnlBoardItem.object", ScreenConstructor.MainScreen)]
    public class SnakeMapItem : ScrollItemNode, IDataView<BoardMapModel>
    {
        /// <summary>
        /// Starts with an empty handler, so raising it with no subscribers does not throw.
        /// </summary>
        public event Action PlayNowEvent = () => { };

        /// <summary>
        /// Built once per cell and reused by every SetData call. Each entry maps a board state to
        /// the method that lays out the cell for it.
        /// </summary>
        private readonly Dictionary<BoardInfoState, Action> _viewDictionary;
        private BoardMapModel _model;

        /// <summary>
        /// A single image node is attached to the preview container once; each new model only
        /// changes its Url.
        /// </summary>
        private readonly WebImageNode _webImageControl;

        #region private View members

        public ControlNode _itemContent;
        public ControlNode _lockContainer;
        public ControlNode _multiplierBadge;
        public ControlNode _buttonContent;
        public ControlNode _rollsLeftTxtContainer;
        public ControlNode _rewardContainer;
        public ContainerNode _completedContainer;
        public ContainerNode _previewContainer;
        public BitmapTextNode _percentTxt;
        public ButtonNode _playNowBtn;
        public BitmapTextNode _rollsLeftTxt;
        public BitmapTextNode _amountTxt;

        #endregion

        public SnakeMapItem(
            [NotNull] AbstractNode rootNode,
            [NotNull] IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader,
            SnakeEventsSettings snakeEventsSettings)

            : base(rootNode, contentManager)
        {
            _webImageControl = new WebImageNode(rootNode.Game, webImageLoader);
            // The HTTP timeout for preview images comes from the snake event settings.
            _webImageControl.SetHttpTimeout(snakeEventsSettings.ImagesTimeOut);
            _previewContainer.AddChild(_webImageControl);

            _viewDictionary = new Dictionary<BoardInfoState, Action>
            {
                 { BoardInfoState.Completed, SetCompletedView },
                 { BoardInfoState.ToUnlock, SetUnlockView },
                 { BoardInfoState.Active, SetActiveView },
                 { BoardInfoState.Locked, SetLockedView }
            };

            // The lambda reads PlayNowEvent when clicked, so the map's handler added after
            // creation is used.
            _playNowBtn.Clicked += () => PlayNowEvent();
        }

        public void SetData(BoardMapModel model, int tag)
        {
            // The view methods below read _model, so it has to be stored before they run.
            _model = model;

            // These three updates run for every state, including Completed, even though the
            // completed layout then hides the reward.
            UpdateReward();
            UpdateMultiplierPercentage();
            UpdatePreviewImage();

            Action action;
            // TryGetValue skips any state without an entry, so no layout method runs for it.
            if (_viewDictionary.TryGetValue(model.State, out action))
            {
                action();
            }
        }

        private void UpdateReward()
        {
            // The coin amount is formatted with comma separators and inserted into the localized
            // reward format string.
            _amountTxt.TextLineRenderer.Text = string.Format(AppResources.Snake_Map_ChallengeReward,
                _model.BoardCompleteBoardRewardCombinedModel.Coins.ToCommaSeparatedString());

            // An empty or null card package id selects the coins-only reward layout; any other
            // value selects coins plus cards.
            if (_model.BoardCompleteBoardRewardCombinedModel.SlotoCardPackageId.IsNullOrEmpty())
            {
                RewardContainer_Coins();
            }
            else
            {
                RewardContainer_CoinsSlotocards();
            }
        }

        private void UpdateMultiplierPercentage()
        {
            // Shows the raw percent followed by a percent sign: 25 gives "25%".
            _percentTxt.TextLineRenderer.Text = $"{_model.BoardCompleteMultiplierPercent}%";
        }

        private void UpdatePreviewImage()
        {
            _webImageControl.Url = _model.BoardPreviewUrl;
        }

        /// <summary>
        /// Locked layout: dimmed item, reward shown, lock shown, locked button, no rolls-left text,
        /// completed text hidden.
        /// </summary>
        private void SetLockedView()
        {
            ItemContent_DimmingItem();

            ShowReward();
            HandlePercentageBadgeVisibillity();

            LockContainer_ShowLock();

            ButtonContent_LockedButton();
            RollsLeftTxtContainer_Hide();

            ShowButton();

            HideCompleteText();
        }

        /// <summary>
        /// Active layout: normal item, lock hidden, default button, and a static rolls-left count
        /// taken from MovesLeft.
        /// </summary>
        private void SetActiveView()
        {
            ItemContent_StaticItem();

            ShowReward();
            HandlePercentageBadgeVisibillity();

            LockContainer_HideLock();
            ButtonContent_DefaultButton();

            UpdateLeftDiceRolls(_model.MovesLeft);
            RollsLeftTxtContainer_StaticAmount();

            ShowButton();

            HideCompleteText();
        }

        /// <summary>
        /// Unlock layout: dimmed item, with ShowLock and then ShowUnLock posted in that order to
        /// the lock container, the unlocked button, and an animated rolls-left count.
        /// </summary>
        private void SetUnlockView()
        {
            ItemContent_DimmingItem();

            ShowReward();
            HandlePercentageBadgeVisibillity();

            LockContainer_ShowLock();
            LockContainer_ShowUnLock();
            ButtonContent_UnLockedButton();

            UpdateLeftDiceRolls(_model.MovesLeft);
            RollsLeftTxtContainer_AnimAmount();

            ShowButton();
            // Calls the model's SetActiveState while drawing, so the model is changed by this view
            // and not only read.
            _model.SetActiveState();

            HideCompleteText();
        }

        /// <summary>
        /// Completed layout: the reward, badge, rolls-left text and button are hidden, and only the
        /// completed text is shown.
        /// </summary>
        private void SetCompletedView()
        {
            ItemContent_StaticItem();

            HideReward();
            MultiplierBadge_Hide();

            LockContainer_HideLock();

            RollsLeftTxtContainer_Hide();
            HideButton();

            ShowCompleteText();
        }

        private void HandlePercentageBadgeVisibillity()
        {
            // The badge appears only for a percent above zero; zero or a negative value hides it.
            if (_model.BoardCompleteMultiplierPercent > 0)
            {
                MultiplierBadge_Show();
            }
            else
            {
                MultiplierBadge_Hide();
            }
        }

        private void UpdateLeftDiceRolls(int diceRollsLeft)
        {
            // The rolls-left count is comma-formatted and inserted into the localized rolls-left
            // format string.
            _rollsLeftTxt.TextLineRenderer.Text = string.Format(AppResources.Snake_Map_RollsLeft, diceRollsLeft.ToCommaSeparatedString());
        }

        /// <summary>
        /// These helpers toggle Hidden directly instead of posting state-machine events, so their
        /// effect does not depend on the scene's state machine.
        /// </summary>
        private void ShowCompleteText() => _completedContainer.Hidden = false;

        private void HideCompleteText() => _completedContainer.Hidden = true;

        private void ShowButton() => _buttonContent.Hidden = false;

        private void HideButton() => _buttonContent.Hidden = true;

        private void ShowReward() => _rewardContainer.Hidden = false;

        private void HideReward() => _rewardContainer.Hidden = true;

        public void ItemContent_StaticItem()
        {
            _itemContent.PostStateMachineEvent("StaticItem");
        }

        public void ItemContent_DimmingItem()
        {
            _itemContent.PostStateMachineEvent("DimmingItem");
        }

        public void ItemContent_FadeInItem()
        {
            _itemContent.PostStateMachineEvent("FadeInItem");
        }

        public void ButtonContent_DefaultButton()
        {
            _buttonContent.PostStateMachineEvent("DefaultButton");
        }

        public void ButtonContent_LockedButton()
        {
            _buttonContent.PostStateMachineEvent("LockedButton");
        }

        public void ButtonContent_UnLockedButton()
        {
            _buttonContent.PostStateMachineEvent("UnLockedButton");
        }

        public void PlayNowBtn_Up()
        {
            _playNowBtn.PostStateMachineEvent("up");
        }

        public void RollsLeftTxtContainer_Hide()
        {
            _rollsLeftTxtContainer.PostStateMachineEvent("hide");
        }

        public void RollsLeftTxtContainer_StaticAmount()
        {
            _rollsLeftTxtContainer.PostStateMachineEvent("StaticAmount");
        }

        public void RollsLeftTxtContainer_AnimAmount()
        {
            _rollsLeftTxtContainer.PostStateMachineEvent("AnimAmount");
        }

        public void RewardContainer_Coins()
        {
            _rewardContainer.PostStateMachineEvent("Coins");
        }

        public void RewardContainer_CoinsSlotocards()
        {
            // The event name string must match the scene's state machine exactly, including the
            // lowercase part after the underscore.
            _rewardContainer.PostStateMachineEvent("Coins_slotocards");
        }

        public void LockContainer_HideLock()
        {
            _lockContainer.PostStateMachineEvent("HideLock");
        }

        public void LockContainer_ShowLock()
        {
            _lockContainer.PostStateMachineEvent("ShowLock");
        }

        public void LockContainer_ShowUnLock()
        {
            _lockContainer.PostStateMachineEvent("ShowUnLock");
        }

        public void MultiplierBadge_Hide()
        {
            _multiplierBadge.PostStateMachineEvent("Hide");
        }

        public void MultiplierBadge_Show()
        {
            _multiplierBadge.PostStateMachineEvent("Show");
        }

        protected override void InitializeComponents()
        {
            // Parent nodes are found first and their children searched inside them. The percent
            // label is found under the badge, the play button under the button content, and the
            // text labels under their containers.
            _itemContent = _sceneObject.FindById<ControlNode>("ItemContent");
            _lockContainer = _sceneObject.FindById<ControlNode>("LockContainer");
            _multiplierBadge = _sceneObject.FindById<ControlNode>("MultiplierBadge");
            _buttonContent = _itemContent.FindById<ControlNode>("ButtonContent");
            _rollsLeftTxtContainer = _itemContent.FindById<ControlNode>("RollsLeftTxtContainer");
            _rewardContainer = _itemContent.FindById<ControlNode>("RewardContainer");
            _completedContainer = _itemContent.FindById<ContainerNode>("CompletedContainer");
            _previewContainer = _itemContent.FindById<ContainerNode>("PreviewContainer");
            _percentTxt = _multiplierBadge.FindById<BitmapTextNode>("PercentTxt");
            _playNowBtn = _buttonContent.FindById<ButtonNode>("PlayNowBtn");
            _rollsLeftTxt = _rollsLeftTxtContainer.FindById<BitmapTextNode>("RollsLeftTxt");
            _amountTxt = _rewardContainer.FindById<BitmapTextNode>("AmountTxt");

            // The base initialization runs only after every field has been assigned.
            base.InitializeComponents();
        } //InitializeComponents
    };
}
