/*
 * Click result for the wheel: the sector that was won and the reward data to pass on.
 */
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Model {
    public class EvroTecWheelClickModel: MiniGameClickModel {
        /// <summary>
        /// Built from the play response; its Id stops the wheel and its SectorId chooses the voice
        /// clip.
        /// </summary>
        public readonly WheelSectorInfo SectorInfo;
        /// <summary>
        /// Result string of the sku 149 reward, or empty if there was none.
        /// </summary>
        public readonly string MiniGameRewardData;

        public EvroTecWheelClickModel(MiniGameClickState state, WheelSectorInfo sectorInfo, string miniGameRewardData) : base(state) {
            SectorInfo = sectorInfo;
            MiniGameRewardData = miniGameRewardData;
        }
    }
}
