/*
 * Scatter component that shows the free spin popup for minigame id 1 and builds that popup from
 * SilverLionScatterFreeSpinPopupScene.
 */
using Monosyne.Events;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.ScatterMinigame.FreeSpins;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{
    class SilverLionScatterComponent : ScatterComponent
    {

        public SilverLionScatterComponent(ScatterMinigameRequestorComponent minigameRequestorComponent, IOverlayFactory loadingOverlayFactory) : base(minigameRequestorComponent, loadingOverlayFactory)
        {
        }

        protected override void ScatterParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // Any other minigame id shows nothing here.
            if (current.MinigameId == 1)
                ShowScatter<ScatterFreeSpinPopup>(current);
        }

        /// <summary>
        /// Supplies the game's popup scene for ShowScatter.
        /// </summary>
        protected override AbstractScatterPopupScene CreatePopupScene()
        {
            return new SilverLionScatterFreeSpinPopupScene();
        }
    }
}
