/*
 * Click result for the two-wheel game: where each wheel stops and whether the win-all outcome was
 * hit.
 */
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.SellFarmMiniGameContainer.Model.GamePlay {
    public class SellFarmMiniGameClickModel: MiniGameClickModel {
        /// <summary>
        /// These fields are public and writable, unlike the readonly fields of the other models.
        /// </summary>
        public int OuterWheelStopIndex;
        public int InnerWheelStopIndex;
        public bool WinAll;

        public SellFarmMiniGameClickModel(MiniGameClickState state, int outerWheelStopIndex, int innerWheelStopIndex, bool winAll): base(state) {
            OuterWheelStopIndex = outerWheelStopIndex;
            InnerWheelStopIndex = innerWheelStopIndex;
            WinAll = winAll;
        }
    }
}
