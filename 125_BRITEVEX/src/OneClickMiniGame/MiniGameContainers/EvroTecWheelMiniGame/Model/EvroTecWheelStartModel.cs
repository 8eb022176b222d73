/*
 * Start model holding the preview sectors, and the per-sector record shared by start and click
 * models.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Model {
    public class EvroTecWheelStartModel: MiniGameStartModel {
        /// <summary>
        /// One entry per wedge, in service order.
        /// </summary>
        public readonly IReadOnlyList<WheelSectorInfo> Sectors;

        public EvroTecWheelStartModel(MiniGameStartState state, IReadOnlyList<WheelSectorInfo> sectors) : base(state) {
            Sectors = sectors;
        }
    }

    public class  WheelSectorInfo {
        /// <summary>
        /// Wedge index, used for stopping the wheel and for sector_ hiding.
        /// </summary>
        public readonly int Id;
        /// <summary>
        /// Points for a preview sector, or wedgeId+1 when built from a play response.
        /// </summary>
        public readonly int Value;
        /// <summary>
        /// Day id from the sku 149 reward, or -1; it selects the funPoint_ text and the vo_ clip.
        /// </summary>
        public readonly int SectorId;

        public WheelSectorInfo(int id, int value, int sectorId) {
            Id = id;
            Value = value;
            SectorId = sectorId;
        }
    }
}
