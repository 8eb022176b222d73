using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using Monosyne.Ext.Utils;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter;
using Monosyne;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Games.Common.Booster
{
    /// <summary>
    /// Popup that announces a booster reward. The constructor shows the "start_popup" node and ties
    /// the "btn_start" click to closing. WithData fills the texts and picks a visual state from the
    /// reward's booster id, and it returns the popup so the call can be chained. Closing plays the
    /// hide animation before the popup reports its result.
    /// </summary>
    [MachinesSceneResource]
    internal class StartBoosterPopup : PopupV3<Unit>
    {
        #region Private fields

        private readonly ButtonNode _closeBtn;
        private readonly ControlNode _startPopup;
        private readonly RangeFormatContainer _rangeFormat;

        #endregion

        #region Ctors

        public StartBoosterPopup(ControlNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _rangeFormat = new RangeFormatContainer(RangeFormatterInfoPresets.DefaultRangeFormatterInfos);

            _startPopup = BfSearch<ControlNode>("start_popup");
            _startPopup.PostStateMachineEvent("show");

            _closeBtn = BfSearch<ButtonNode>("btn_start");
            _closeBtn.Clicked += ClosePopup;
        }

        #endregion

        #region Public methods

        public StartBoosterPopup WithData(BoosterRewardDto dto)
        {
            var node = BfSearch<ControlNode>("numberBooster");
            // The state names are zero-based, so BoosterId 1 posts "booster_0".
            node.PostStateMachineEvent($"booster_{dto.BoosterId - 1}");
            // The total bet is formatted through a range formatter built on the default presets.
            BfSearch("count_bet").ChangeText(this._rangeFormat.Format(dto.TotalBet));
            BfSearch("countIcons").ChangeText(dto.BoosterValue);
            // Every node with the id "countSpins" gets the spin limit, not just the first one
            // found.
            FindAllById<AbstractNode>("countSpins").ChangeText(dto.SpinLimit);
            var boosterId = dto.BoosterId;
            // Ids 1 to 4 each set their own extra view: icon-count text, an "items" state named by
            // the value, an "icon_{value}" state, or "x{value}" multiplier text. Other ids get no
            // extra view.
            switch (boosterId)
            {
                case 1:
                    BfSearch("countIcons").ChangeText(dto.BoosterValue);
                    break;
                case 2:
                    node.BfSearch<ControlNode>("items").PostStateMachineEvent(dto.BoosterValue.ToString());
                    break;
                case 3:
                    node.BfSearch<ControlNode>("objects").PostStateMachineEvent($"icon_{dto.BoosterValue}");
                    break;
                case 4:
                    BfSearch("multiplier").ChangeText($"x{dto.BoosterValue}");
                    break;
            }


            return this;
        }
        
        #endregion
        
        #region Handlers

        private async void ClosePopup()
        {
            // Unsubscribing first means a second click during the hide animation does not start
            // another close.
            _closeBtn.Clicked -= ClosePopup;
            await _startPopup.PostStateMachineEventAsync("hide");
            // The result is reported only after the hide animation has finished.
            DoClose(Unit.Nothing);
        }

        #endregion
    }
}
