/*
 * Builds the retrigger free-spins popup for the engine mapped from the response's FreeSpinModeId,
 * so a mode that maps to engine 2 loads scene2.object. The mode id sets the wild count state, and
 * RetriggerFreeSpinsWon becomes the spins text before the popup is shown.
 */
using ContentSystem.Scenes;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;

namespace BRITEVEX.Machines.Games.Game480.Slot.Popups
{
    internal class CashSquadRetriggerFreSpinPopupBuilder : IFreeSpinPopupBuilder
    {
        public FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            var enginePopupIndex = CashSquadConstants.EngineByFsModeId[currentResponse.FreeSpinModeId];
            var popupPath = $"slot/popups/freespins/retrigger/scene{enginePopupIndex}.object";

            return factory.CreateAndInitialize<CashSquadRetriggerPopup>(popupPath, SceneVersion.Scene3D)
                .WithAdditionalInfo(currentResponse.FreeSpinModeId)
                .WithSpinsWin(currentResponse.Spin.RetriggerFreeSpinsWon.ToString())
                .ShowPopup();
        }
    }
}
