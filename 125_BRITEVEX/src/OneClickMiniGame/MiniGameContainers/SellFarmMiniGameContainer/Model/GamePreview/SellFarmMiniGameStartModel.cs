/*
 * Start model for the two-wheel game, combining per-wheel sector values with the combined sector
 * list.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.SellFarmMiniGameContainer.Model.GamePreview {
    public class SellFarmMiniGameStartModel: MiniGameStartModel {
        /// <summary>
        /// The outer wheel's values are doubles, while the inner wheel's values are ints.
        /// </summary>
        public readonly double[] OuterWheelSectorsValues;
        public readonly int[] InnerWheelSectorsValues;
        /// <summary>
        /// Sector index for the win-all outcome.
        /// </summary>
        public readonly int WinAllSector;

        /// <summary>
        /// Unlike the arrays, this is a mutable List exposed through a readonly field.
        /// </summary>
        public readonly List<ComplexWheelSectorInfo> WheelSectors;

        public SellFarmMiniGameStartModel(MiniGameStartState state, List<ComplexWheelSectorInfo> wheelSectors, double[] outerWheelSectorsValues,
                                          int[] innerWheelSectorsValues, int winAllSector): base(state) {
            WheelSectors = wheelSectors;
            OuterWheelSectorsValues = outerWheelSectorsValues;
            InnerWheelSectorsValues = innerWheelSectorsValues;
            WinAllSector = winAllSector;
        }
    }
}
