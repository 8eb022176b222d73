/*
 * Describes a combined sector: an outer-wheel sector paired with an inner-wheel sector id.
 */
namespace OneClickMiniGame.MiniGameContainers.SellFarmMiniGameContainer.Model.GamePreview {
    /// <summary>
    /// Links an outer sector record to an inner sector by id.
    /// </summary>
    public class ComplexWheelSectorInfo {
        public readonly int Id;
        public readonly int InnerSectorId;
        public readonly OuterWheelSectorInfo OuterSector;

        public ComplexWheelSectorInfo(int id, OuterWheelSectorInfo outerSector, int innerSectorId) {
            Id = id;
            OuterSector = outerSector;
            InnerSectorId = innerSectorId;
        }
    }

    /// <summary>
    /// An outer-wheel sector with its win-all flag.
    /// </summary>
    public class OuterWheelSectorInfo {
        public readonly int Id;
        public readonly bool WinAll;

        public OuterWheelSectorInfo(int id, bool winAll) {
            Id = id;
            WinAll = winAll;
        }
    }
}
