// Written from the program's callers (Game480's grand jackpot popup command builder): the cash slot's grand jackpot win
// popup, which no file holds; it is shown as a reels-jackpot win popup over its own scene.
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI
{
    public class CashSlotGrandJackpotPopup : ReelsJackpotWinPopupBase
    {
        public CashSlotGrandJackpotPopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }
    }
}
