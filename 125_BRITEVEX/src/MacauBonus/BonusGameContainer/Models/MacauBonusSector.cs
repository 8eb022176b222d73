/*
 * Holds one wheel sector's state: its server data, its reward value, and the angles and offsets
 * that drive the wheel animation. The public constructor reads the item info and takes the reward
 * from the first combination that contains the item's feature. Clone copies every field and builds
 * a new SectorValue, so changing a copy leaves the original alone. UpdateSectorAngle sets the
 * positions, and UpdateDiff records how far the positions and value moved from a previous sector.
 */
namespace BRITEVEX.MacauBonus.BonusGameContainer.Models
{
    using System.Linq;

    using global::BonusGame.Api.Model.Dto.V1;
    using BRITEVEX.BonusGame.Common;

    public class MacauBonusSector
    {
        public int AnimationIndex;

        public int Id;
        public bool Active;
        public bool Selected;
        public float Angle;
        public float AngleDiff;
        public float TextAngle;
        public float TextAngleDiff;
        public float Offset;
        public float OffsetDiff;
        public double ValueDiff;
        public MacauBonusCardModification Modification;

        public int WheelSectorId;
        public MacauBonusSectorValue SectorValue = new MacauBonusSectorValue();

        public MacauBonusSector(ItemDto item, CombinationDto[] combinations)
        {
            // Item ids are offset by 20; for example, item 23 becomes sector 3.
            this.Id = item.itemId - 20;
            var itemInfo = item.info.ToObject<MacauBonusItemInfoDto>();
            this.Active = itemInfo.active;
            this.Selected = itemInfo.selected;

            var combination = combinations.FirstOrDefault(c => c.features.Any(f => f.id == itemInfo.feature));
            // With no matching combination, the sector keeps the default None reward with a value
            // of 0.
            if (combination == null)
            {
                return;
            }

            var reward = combination.rewards.First();
            // A positive multiplier in the item info overrides the reward value. For example, a
            // multiplier of 3 gives 3, while a multiplier of 0 falls back to reward.value.
            var multiplier = itemInfo.multiplier > 0 ? itemInfo.multiplier : reward.value;
            this.SectorValue = new MacauBonusSectorValue(MacauBonusConstants.WheelRewardResponseMap[reward.type], multiplier);
        }

        private MacauBonusSector(MacauBonusSector sector)
        {
            this.SectorValue = new MacauBonusSectorValue(sector.SectorValue);
            this.Id = sector.Id;
            this.Active = sector.Active;
            this.Selected = sector.Selected;
            this.Modification = sector.Modification;
            this.AnimationIndex = sector.AnimationIndex;
            this.Angle = sector.Angle;
            this.AngleDiff = sector.AngleDiff;
            this.TextAngle = sector.TextAngle;
            this.TextAngleDiff = sector.TextAngleDiff;
            this.Offset = sector.Offset;
            this.OffsetDiff = sector.OffsetDiff;
            this.WheelSectorId = sector.WheelSectorId;
            this.ValueDiff = sector.ValueDiff;
        }

        public MacauBonusSector Clone()
        {
            return new MacauBonusSector(this);
        }

        public void UpdateSectorAngle(float sectorAngle, float wheelAngle)
        {
            // Values are stored negated. For example, sectorAngle 60 and wheelAngle 90 give Angle
            // -90, Offset -60 and TextAngle -30, which places the text at half the sector's span.
            this.Angle = -wheelAngle;
            this.Offset = -sectorAngle;
            this.TextAngle = (-sectorAngle) / 2;
        }

        public void UpdateDiff(MacauBonusSector previousSector)
        {
            // Each diff is this sector's value minus the previous one; for example, Angle -90
            // after -30 gives an AngleDiff of -60.
            this.AngleDiff = this.Angle - previousSector.Angle;
            this.OffsetDiff = this.Offset - previousSector.Offset;
            this.TextAngleDiff = this.TextAngle - previousSector.TextAngle;
            this.ValueDiff = this.SectorValue.Value - previousSector.SectorValue.Value;
        }
    }
}
