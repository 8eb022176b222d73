/*
 * Before base initialization, supplies a default reels-mode selector built from the game's default
 * and independent reel mode tables. A selector assigned earlier is kept as it is.
 */
using Monosyne;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;

namespace BRITEVEX.Machines.Games.Game480.Slot.Icons
{
    internal class CashSquadMultiEngineIconRenderObjectComponent : CashSlotMultiEngineIconRenderObjectComponent
    {
        public CashSquadMultiEngineIconRenderObjectComponent(Game game, MultiEngineReelConfigComponent configComponent)
            : base(game, configComponent)
        { }

        protected override void OnInitialize()
        {
            // The selector is filled in ahead of base.OnInitialize, so the base initialization
            // already runs with a selector present.
            if (CashReelsModeIdSelector == null)
            {
                CashReelsModeIdSelector = new CashReelsModeIdSelector(CashSquadConstants.DefaultReelsModeIds, CashSquadConstants.IndependentReelsModeIds);
            }

            base.OnInitialize();
        }
    }
}
