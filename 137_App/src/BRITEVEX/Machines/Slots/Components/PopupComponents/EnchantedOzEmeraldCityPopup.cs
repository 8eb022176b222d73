// Written from the program's callers: BRITEVEX.Machines.Slots.Components.PopupComponents.EnchantedOzEmeraldCityPopup is used here but not held by this program.
// 289's emerald city bonus: a pick popup like the machine's witch and wizard popups (a scatter mini game that asks the
// server for each pick and closes with the last result), won as a progressive pool and multiplier. The picked item
// plays its "win" state; at the end the items not picked are dimmed. The scene path is a guess beside the machine's
// other popups (its scene is a placeholder here).
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI;
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.PopupComponents
{
    [MachinesSceneResource("slot/popups/emerald_city/scene.object")]
    public partial class EnchantedOzEmeraldCityPopup : ScatterMinigamePopup
    {
        public EnchantedOzEmeraldCityPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
            : base(rootSceneObject, WinType.ProgressPool, contentManager)
        {
        }

        protected override Task ProcessButtonClick(SpinMiniGameWinResponse clickResult) =>
            PressedButton?.PostStateMachineEventAsync("win") ?? Task.CompletedTask;

        protected override Task ProcessFinishSequence(List<SpinMiniGameWinResponse> clickResults)
        {
            foreach (var button in UnselectedButtons)
                button?.PostStateMachineEvent("dimmed");
            return Task.CompletedTask;
        }

        protected override void ConfigurePopupComponents(SpinResponseEx response)
        {
        }
    }
}
