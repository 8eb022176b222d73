/*
 * Shows the jackpot popup for the wheel bonus. CreatePopup must run first: it picks the popup
 * resource from the bonus's jackpot type and stores the popup in _popup, which the other methods
 * share. GetShowPopupTask then fills in the win texts, plays the "show" state, waits for the
 * player's result and returns the control to "default". Both entry points cast the DTO to
 * SixTigersWheelBonusDto, so any other DTO type throws InvalidCastException.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using BRITEVEX.Machines.Games.Game411.Bonus.Rounds.Wheel;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.Contracts;
using BRITEVEX.Machines.MiniGames.Common.Popups;

namespace BRITEVEX.Machines.Games.Game411.Bonus.Popup
{
    public class SixTigersBonusPopupHolder : IBonusPopupHolder
    {
        private StartPopupBase _popup;

        public void CreatePopup(BonusDtoBase bonusDtoBase, object bonusShowablePopupData = null)
        {
            var dto = (SixTigersWheelBonusDto) bonusDtoBase;
            // The dictionary indexer throws KeyNotFoundException for a jackpot type that has no
            // popup path.
            var resource = SixTigersWheelConstants.JackpotPopupPathByType[dto.JackpotType];

            _popup = new StartPopupBase("btn_backToGame", resource);
        }

        public NewMinigameEngine.Core.SceneBase GetPopup() => _popup;

        public async Task GetShowPopupTask(BonusDtoBase bonusDtoBase, object bonusShowablePopupData = null)
        {
            await SetValues(bonusDtoBase);

            // Uses the first ControlNode found in the popup scene; if the scene has none, indexing
            // [0] throws.
            var controlNodes = _popup.Scene.FindByType<Monosyne.Scene.V3.ControlNode>();
            var controlNode = controlNodes[0];

            // The lambda reads controlNode.StateMachine only when the action runs, not when it is
            // created.
            await _popup.Scene.StartActionAsync(new BRITEVEX.AnimationActions.StateMachine.WaitStateAction("show", new BRITEVEX.AnimationActions.StateMachine.StateMachineSource(() => controlNode.StateMachine)));

            await _popup.WaitForResult();

            // Resets the control to "default" only after the result arrives, so the popup stays in
            // its shown state while waiting.
            await _popup.Scene.StartActionAsync(new BRITEVEX.AnimationActions.StateMachine.ChangeStateAction("default", () => controlNode.StateMachine, false));
        }

        private async Task SetValues(BonusDtoBase bonusDtoBase)
        {
            var dto = (SixTigersWheelBonusDto) bonusDtoBase;
            // Example: JackpotAmount 50000 and Multiplier 3 give totalWin 150000, and the formula
            // text becomes "50,000 x 3 = 150,000".
            var totalWin = dto.JackpotAmount * dto.Multiplier;

            _popup.Scene.BfSearch<Monosyne.Scene.V3.BitmapTextNode>("txt_totalWin").ChangeText(totalWin.ToCommaSeparatedString());

            var multiplier = _popup.Scene.BfSearch<Monosyne.Scene.V3.ControlNode>("multiplier");
            multiplier.ChangeText($"x{dto.Multiplier}");

            var formulaText = _popup.Scene.BfSearch<Monosyne.Scene.V3.BitmapTextNode>("txt_formulaText");
            var formulaData = $"{dto.JackpotAmount.ToCommaSeparatedString()} x {dto.Multiplier} = {totalWin.ToCommaSeparatedString()}";

            formulaText.ChangeText(formulaData);

            // The state name gets the sector suffix only when the multiplier is above 1.
            // Multiplier 1 gives state "multiplier"; multiplier 3 with WinSector 4 gives
            // "multiplier4".
            var rightSector = dto.Multiplier > 1 ? dto.WinSector.ToString() : string.Empty;
            var controlXXStateName = $"multiplier{rightSector}";

            await _popup.Scene.StartActionAsync(new BRITEVEX.AnimationActions.StateMachine.ChangeStateAction(controlXXStateName, () => multiplier.StateMachine, false));
        }

        public void Dispose()
        {
            // The null-conditional call lets Dispose run safely even if CreatePopup never ran.
            _popup?.Dispose();
        }
    }
}
