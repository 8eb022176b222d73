/*
 * Implements the reward tooltip scene that the tooltip presenter drives. InitializeComponents
 * resolves a nested chain of nodes, each looked up inside its parent. The IDashesBarTooltipView
 * methods translate presenter calls into named state-machine events on the container, position,
 * tooltip and background nodes. Text is written into three fixed line nodes, and localized strings
 * are read back from hidden text nodes under _texts. Mouse wheel events are reported through
 * Scrolling, so the presenter can close the tooltip.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.Tooltip
{
    [SceneResource("Dashes/Arena/sceneToolTipsOnRewards.object",
        ScreenConstructor.DefaultWithOpenCloseState)]
    public class DashesBarTooltipView : DashesViewBase, IDashesBarTooltipView
    {
        /// <summary>
        /// Starts with an empty delegate, so DispatchEvent can raise it without a null check.
        /// </summary>
        public event Action Scrolling = delegate{  };
        #region Fields
        /// <summary>
        /// Line nodes in display order, with the first line at index 0; SetTexts fills them by
        /// index.
        /// </summary>
        private readonly BitmapTextNode[] _lineTexts;
        public ControlNode _containerTooltipsOnReward;
        public ControlNode _rewardTooltipPosition;
        public ControlNode _rewardsTooltip;
        public ContainerNode _tooltip;
        public ControlNode _tooltipBackgroundStates;
        public ContainerNode _texts;
        public ContainerNode _lockStatus;
        public ContainerNode _tooltipTextfield;
        public BitmapTextNode _machine_GameMania;
        public BitmapTextNode _slotoCards_Min_Amount_Of_Stars;
        public BitmapTextNode _puzzleCard;
        public BitmapTextNode _tooltipTxt_3;
        public BitmapTextNode _tooltipTxt_2;
        public BitmapTextNode _tooltipTxt_1;
        #endregion

        #region Constructors

        public DashesBarTooltipView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // The array order fixes which node receives which text index in SetTexts.
            _lineTexts = new BitmapTextNode[]{_tooltipTxt_1, _tooltipTxt_2, _tooltipTxt_3};
        }

        #endregion

        #region PUBLIC METHODS

        public override void DispatchEvent(Event e)
        {
            // The wheel is reported before normal dispatch, and the event still reaches the base
            // handler.
            if (e is WheelEvent)
            {
                Scrolling();
            }
            base.DispatchEvent(e);
        }

        #endregion

        #region IDashesBarTooltipView
        public void SetTopPosition()
        {
            ContainerTooltipsOnReward_TopTooltipOnBar();
        }

        public void SetBottomPosition()
        {
            ContainerTooltipsOnReward_BottomTooltipOnBar();
        }

        public void ShowTooltip()
        {
            RewardsTooltip_ShowTooltip();
        }

        public System.Threading.Tasks.Task HideTooltip()
        {
            // Returns the task of the asynchronous state event, so the presenter's Hide can await
            // the hide animation.
            return _rewardsTooltip.PostStateMachineEventAsync("hideTooltip");
        }

        public void NoTooltip()
        {
            RewardsTooltip_EmptyTooltip();
        }

        public void OneLineTooltip()
        {
            TooltipBackgroundStates_OnePrizeTooltip();
        }

        public void TwoLineTooltip()
        {
            TooltipBackgroundStates_TwoPrizeTooltip();
        }

        public void ThreeLineTooltip()
        {
            TooltipBackgroundStates_ThreePrizeTooltip();
        }
        public void SetLocked(bool isLocked)
        {
            // The lock icon container is hidden whenever the reward is not locked.
            _lockStatus.Hidden = !isLocked;
        }
        #endregion
        
        #region Implementation of IPresenterView
        /// <summary>
        /// Exposes this control, which the presenter uses to place the tooltip in world space.
        /// </summary>
        public UIControlV3 View => this;
        #endregion
        
        /// <summary>
        /// Looks up a text node under _texts by id and returns its visual text. A missing node
        /// yields an empty string instead of null.
        /// </summary>
        public string GetTranslation(string field)
        {
            var textNode = _texts.FindById<BitmapTextNode>(field);
            return textNode?.GetVisualText() ?? string.Empty;
        }
        
        public void SetTexts(string[] texts)
        {
            // Clears all three lines first, so lines left over from a longer previous tooltip do
            // not stay visible.
            foreach (var textNode in _lineTexts)
            {
                textNode.TextRenderer.Text = string.Empty;
            }
                
            for (int i = 0; i < texts.Length && i < _lineTexts.Length; i++)
            {
                // ToUpperInvariant upper-cases independently of the current culture.
                _lineTexts[i].TextRenderer.Text = texts[i].ToUpperInvariant();
            }
        }
        public void ShiftPosition()
        {
            // Selected by the presenter for rewards that need points.
            RewardTooltipPosition_ShiftedTooltip();
        }
        public void AlignPosition()
        {
            // Selected by the presenter for rewards that need zero points.
            RewardTooltipPosition_RegularTooltip();
        }

        #region Overrides
        protected override void InitializeComponents()
        {
            // The order matters because every lookup after the first searches inside a node found
            // on an earlier line. The three tooltip lines live under the text field inside the
            // background states node.
            _containerTooltipsOnReward = _sceneObject.FindById<ControlNode>("containerTooltipsOnReward");
            _rewardTooltipPosition = _containerTooltipsOnReward.FindById<ControlNode>("rewardTooltipPosition");
            _rewardsTooltip = _rewardTooltipPosition.FindById<ControlNode>("rewardsTooltip");
            _tooltip = _rewardsTooltip.FindById<ContainerNode>("tooltip");
            _tooltipBackgroundStates = _tooltip.FindById<ControlNode>("tooltipBackgroundStates");
            _texts = _tooltip.FindById<ContainerNode>("texts");
            _lockStatus = _tooltip.FindById<ContainerNode>("lockStatus");
            // The line text field sits under the background states node, not under _texts.
            _tooltipTextfield = _tooltipBackgroundStates.FindById<ContainerNode>("tooltipTextfield");
            _machine_GameMania = _texts.FindById<BitmapTextNode>("machine_GameMania");
            _slotoCards_Min_Amount_Of_Stars = _texts.FindById<BitmapTextNode>("slotoCards_Min_Amount_Of_Stars");
            _puzzleCard = _texts.FindById<BitmapTextNode>("puzzleCard");
            _tooltipTxt_3 = _tooltipTextfield.FindById<BitmapTextNode>("tooltipTxt_3");
            _tooltipTxt_2 = _tooltipTextfield.FindById<BitmapTextNode>("tooltipTxt_2");
            _tooltipTxt_1 = _tooltipTextfield.FindById<BitmapTextNode>("tooltipTxt_1");
            base.InitializeComponents();
        }
        #endregion

        #region View Events
        /// <summary>
        /// StateName: topTooltipOnBar
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void ContainerTooltipsOnReward_TopTooltipOnBar()
        {
            // Top placement, used for purchasable rewards.
            _containerTooltipsOnReward.PostStateMachineEvent("topTooltipOnBar");
        }

        /// <summary>
        /// StateName: bottomTooltipOnBar
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void ContainerTooltipsOnReward_BottomTooltipOnBar()
        {
            // Bottom placement, used for all other reward types.
            _containerTooltipsOnReward.PostStateMachineEvent("bottomTooltipOnBar");
        }

        /// <summary>
        /// StateName: regularTooltip
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void RewardTooltipPosition_RegularTooltip()
        {
            _rewardTooltipPosition.PostStateMachineEvent("regularTooltip");
        }

        /// <summary>
        /// StateName: shiftedTooltip
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void RewardTooltipPosition_ShiftedTooltip()
        {
            _rewardTooltipPosition.PostStateMachineEvent("shiftedTooltip");
        }

        /// <summary>
        /// StateName: emptyTooltip
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void RewardsTooltip_EmptyTooltip()
        {
            // Posts emptyTooltip to the tooltip state machine; NoTooltip routes here.
            _rewardsTooltip.PostStateMachineEvent("emptyTooltip");
        }

        /// <summary>
        /// StateName: idleTooltip
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void RewardsTooltip_IdleTooltip()
        {
            _rewardsTooltip.PostStateMachineEvent("idleTooltip");
        }

        /// <summary>
        /// StateName: showTooltip
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void RewardsTooltip_ShowTooltip()
        {
            _rewardsTooltip.PostStateMachineEvent("showTooltip");
        }

        /// <summary>
        /// StateName: hideTooltip
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void RewardsTooltip_HideTooltip()
        {
            _rewardsTooltip.PostStateMachineEvent("hideTooltip");
        }

        /// <summary>
        /// StateName: onePrizeTooltip
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void TooltipBackgroundStates_OnePrizeTooltip()
        {
            // Background sized for one text line.
            _tooltipBackgroundStates.PostStateMachineEvent("onePrizeTooltip");
        }

        /// <summary>
        /// StateName: twoPrizeTooltip
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void TooltipBackgroundStates_TwoPrizeTooltip()
        {
            _tooltipBackgroundStates.PostStateMachineEvent("twoPrizeTooltip");
        }

        /// <summary>
        /// StateName: threePrizeTooltip
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void TooltipBackgroundStates_ThreePrizeTooltip()
        {
            _tooltipBackgroundStates.PostStateMachineEvent("threePrizeTooltip");
        }
        /// <summary>
        /// These three properties return the current visual text of the matching hidden text nodes
        /// found under _texts.
        /// </summary>
        public string MachineGameManiaText => _machine_GameMania.GetVisualText();

        public string SlotoCardsMinAmountOfStarsText => _slotoCards_Min_Amount_Of_Stars.GetVisualText();

        public string PuzzleCardText => _puzzleCard.GetVisualText();
        #endregion END: View Events
    }
}
