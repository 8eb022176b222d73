/*
 * Displays the small-win popup for one pick result, using the win-popup base. SetState stores the
 * reward amount, chooses which reward view to show and, for coins or gems, copies the visual text
 * of a template node into AmountFormat. After that, SetCoinsAmount formats the amount through that
 * template into _txtCoinsAmount. Because the template is only read when SetCoinsAmount runs,
 * SetState has to be called before the amount is shown. The other public methods post single named
 * events to the rewardType, descriptionTextStates and collect-button state machines.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;

namespace BRITEVEX.BlastGame.UI.Popups
{
    [SceneResource("BlastGame/Popups/SmallWin/sceneSmallWinPopup@.object", ScreenConstructor.Fullscreen, SceneVersion.V3)]
    public class BlastGameSmallWinPopup : BlastGameWinPopup
    {
        public ControlNode _smallWinPopup;
        public ControlNode _rewardType;
        public ControlNode _descriptionTextStates;
        public ButtonNode _btnCollect;
        public BitmapTextNode _keep_goin_to_win_txt;
        public ContainerNode _texts;
        public BitmapTextNode _txtCoinsAmount;
        public BitmapTextNode _you_won_a_sweet_treat_txt;
        public BitmapTextNode _txt_btn;
        /// <summary>
        /// Template nodes. Their visible text acts as the format string for the amount line, one
        /// for gems and one for coins.
        /// </summary>
        public BitmapTextNode _txtCoinsAmount_gems;
        public BitmapTextNode _txtCoinsAmount_coins;

        /// <summary>
        /// Changed only by SetState, and only for the Diamond and Gem cases.
        /// </summary>
        private string AmountFormat = string.Empty;
        
        /// <summary>
        /// Reads the text the node currently displays, so any change to that text also changes the
        /// format.
        /// </summary>
        public string TxtCoinsAmountGemsText { get { return _txtCoinsAmount_gems.GetVisualText(); } }
        public string TxtCoinsAmountCoinsText { get { return _txtCoinsAmount_coins.GetVisualText(); } }
        
        public BlastGameSmallWinPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
             // Depends on _btnCollect already being resolved by InitializeComponents.
             HandleCloseButton(_btnCollect);
        }

        protected override void SetCoinsAmount(double amount)
        {
            // AmountFormat is the composite format string and the comma-separated amount is
            // argument 0, so the template's placeholders decide where the number goes.
            _txtCoinsAmount.TextLineRenderer.Text = string.Format(AmountFormat, amount.ToCommaSeparatedString());
        }

        public void SetState(PickGamePickItemModel pickInfo)
        {
            // Stored before the switch, so every result type keeps its reward amount, even one
            // that matches no case.
            RewardAmount = pickInfo.RewardAmount;

            // For example, a Gem result copies the gems template into AmountFormat and sends
            // "gemsReward". A Card result only changes the view and leaves AmountFormat as it was.
            // Any other result type changes nothing apart from RewardAmount.
            switch (pickInfo.RealPickResult)
            {
                case PickGameItemType.Diamond:
                    // A Diamond result uses the coins template and the "coinsReward" state.
                    AmountFormat = TxtCoinsAmountCoinsText;
                    // Posted asynchronously, unlike the single-event methods below, which post
                    // synchronously.
                    _rewardType.PostStateMachineEventAsync("coinsReward");
                    break;
                case PickGameItemType.Gem:
                    AmountFormat = TxtCoinsAmountGemsText;
                    _rewardType.PostStateMachineEventAsync("gemsReward");
                    break;
                case PickGameItemType.Card:
                    _rewardType.PostStateMachineEventAsync("cardsReward");
                    break;
            }
        }

        public void RewardType_CoinsReward()
        {
            _rewardType.PostStateMachineEvent("coinsReward");
        }

        public void RewardType_GemsReward()
        {
            _rewardType.PostStateMachineEvent("gemsReward");
        }

        public void RewardType_CardsReward()
        {
            _rewardType.PostStateMachineEvent("cardsReward");
        }

        public void DescriptionTextStates_WithCoins()
        {
            _descriptionTextStates.PostStateMachineEvent("withCoins");
        }

        public void DescriptionTextStates_WithoutCoins()
        {
            _descriptionTextStates.PostStateMachineEvent("withoutCoins");
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Most lookups search inside _descriptionTextStates. The two templates are searched
            // inside _texts, so _texts has to be assigned before them.
            _smallWinPopup = _sceneObject.FindById<ControlNode>("SmallWinPopup");
_rewardType = _smallWinPopup.FindById<ControlNode>("rewardType");
_descriptionTextStates = _smallWinPopup.FindById<ControlNode>("descriptionTextStates");
_btnCollect = _smallWinPopup.FindById<ButtonNode>("btnCollect");
_keep_goin_to_win_txt = _descriptionTextStates.FindById<BitmapTextNode>("keep_goin_to_win_txt");
_texts = _descriptionTextStates.FindById<ContainerNode>("texts");
_txtCoinsAmount = _descriptionTextStates.FindById<BitmapTextNode>("txtCoinsAmount");
_you_won_a_sweet_treat_txt = _descriptionTextStates.FindById<BitmapTextNode>("you_won_a_sweet_treat_txt");
_txt_btn = _btnCollect.FindById<BitmapTextNode>("txt_btn");
_txtCoinsAmount_gems = _texts.FindById<BitmapTextNode>("txtCoinsAmount_gems");
_txtCoinsAmount_coins = _texts.FindById<BitmapTextNode>("txtCoinsAmount_coins");

            base.InitializeComponents();
        }
    }
}
