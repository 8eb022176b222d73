/*
 * Chooses free-spin backgrounds by the current response's free spin mode id: a mapped alias
 * activates the "game_bg_" and "reels_bg_" states for that alias, and an unmapped mode falls back
 * to the base behaviour.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Games.Game503.Slot.MultiEngine
{
    public class FsModeBasedBackgroundComponent : MultiEngineFreespinsBackgroundByFeatureStateComponent
    {
        private Dictionary<int, string> _freeSpinModeMapping;

        /// <summary>
        /// Must be called before SetFreeSpinBg, because the field starts null and TryGetValue is
        /// called on it.
        /// </summary>
        public void SetFreeSpinModeMapping(Dictionary<int, string> freeSpinModeMapping)
        {
            _freeSpinModeMapping = freeSpinModeMapping;
        }

        public override void SetFreeSpinBg()
        {
            // Example: mapping {4: "forest"} with mode 4 activates game_bg_forest and
            // reels_bg_forest.
            if (_freeSpinModeMapping.TryGetValue(CurrentResponse.FreeSpinModeId, out var freeSpinModeAlias))
            {
                SetActiveState(SlotBgObject, $"game_bg_{freeSpinModeAlias}");
                SetActiveState(ReelBgObject, $"reels_bg_{freeSpinModeAlias}");
            }
            else
            {
                base.SetFreeSpinBg();
            }
        }
    }
}
