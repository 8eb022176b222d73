/*
 * Holds the element-level steps shared by all sector modificators. Each one addresses wheel
 * elements by the sector's AnimationIndex, such as "sector_3", "wheel_txt_3" and
 * "container_sector_3". SetSectorInitialValues and SectorRotation are meant to be used as a pair.
 * The first puts a sector at its previous angles and value by subtracting the diffs from the
 * current ones. The second then rotates by those diffs to reach the current layout.
 */
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;

namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    public class MacauSectorActionBuilder
    {
        /// <summary>
        /// The state name is the modification's mapped card state plus "_wheel_anim", and the step
        /// waits for that state to finish.
        /// </summary>
        public void HighlightSector(MacauBonusSector sector, IAnimationBuilder builder)
        {
            builder.State.WaitState(string.Format("sector_{0}", sector.AnimationIndex),
                MacauBonusConstants.ModificationCardStateMap[sector.Modification] + "_wheel_anim");
        }

        public void HideSectorText(MacauBonusSector sector, IAnimationBuilder builder)
        {
            builder.State.WaitState(string.Format("wheel_txt_{0}",
                sector.AnimationIndex), "hide_multiplayer");
        }

        public void ShowSectorText(MacauBonusSector sector, IAnimationBuilder builder)
        {
            builder.State.ChangeState(
                string.Format("wheel_txt_{0}",
                    sector.AnimationIndex), "show_multiplayer");
        }

        /// <summary>
        /// Extra picks show the spins marker, and every other reward type hides it. The shown
        /// number is Value - diffValue, so the default of 0 shows the current value and passing
        /// ValueDiff shows the previous one.
        /// </summary>
        public void SetSectorText(MacauBonusSector sector, IAnimationBuilder builder, double diffValue = 0)
        {
            builder.State.ChangeState(
                string.Format("wheel_txt_{0}/spins_txt",
                    sector.AnimationIndex),
                    sector.SectorValue.RewardType == WheelRewardType.ExtraPicks ? "spin_show" :
                        "spin_hide")
                .Text.ChangeText(
                    string.Format("sector_{0}_txt", sector.AnimationIndex),
                    string.Format(MacauBonusConstants.SectorTextPatternMap[sector.SectorValue.RewardType],
                        sector.SectorValue.Value - diffValue));
        }

        /// <summary>
        /// Example: if Angle is 90 and AngleDiff is -30, the container is set to 120, and
        /// SectorRotation then turns it by -30 back to 90. The offset and the text angle work the
        /// same way.
        /// </summary>
        public void SetSectorInitialValues(MacauBonusSector sector, IAnimationBuilder builder)
        {
            var containerSectorId = string.Format("container_sector_{0}", sector.AnimationIndex);
            var sectorId = string.Format("sector_{0}", sector.AnimationIndex);
            var textSectorId = string.Format("wheel_txt_{0}", sector.AnimationIndex);
            builder.Group.Parallel(() =>
            {
                InitSectorStates(sector, builder);
                SetSectorText(sector, builder, sector.ValueDiff);
                builder.Rotation.SetAngle(containerSectorId, sector.Angle - sector.AngleDiff)
                    .Rotation.SetAngle(sectorId, sector.Offset - sector.OffsetDiff)
                    .Rotation.SetAngle(textSectorId, sector.TextAngle - sector.TextAngleDiff);
            });
        }

        /// <summary>
        /// Each of the three elements rotates by its own diff over 500 ms, all in parallel.
        /// </summary>
        public void SectorRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            var containerSectorId = string.Format("container_sector_{0}", sector.AnimationIndex);
            var sectorId = string.Format("sector_{0}", sector.AnimationIndex);
            var textSectorId = string.Format("wheel_txt_{0}", sector.AnimationIndex);
            builder.Group.Parallel(() =>
            {
                Rotate(containerSectorId, sector.AngleDiff, builder);
                Rotate(sectorId, sector.OffsetDiff, builder);
                Rotate(textSectorId, sector.TextAngleDiff, builder);
            });
        }

        public void SetSectorState(MacauBonusSector sector, IAnimationBuilder builder)
        {
            var sectorId = string.Format("sector_{0}", sector.AnimationIndex);
            builder.State.ChangeState(sectorId, MacauBonusConstants.SectorStateMap[sector.SectorValue.RewardType]);
        }

        private void InitSectorStates(MacauBonusSector sector, IAnimationBuilder builder)
        {
            builder.State.ChangeState(
                    string.Format("wheel_txt_{0}", sector.AnimationIndex),
                    "static");
            SetSectorState(sector, builder);
        }

        /// <summary>
        /// Skips the rotation when IsInsignificant reports the angle as negligible at a tolerance
        /// of 0.01, so unchanged sectors add no rotation step.
        /// </summary>
        private static void Rotate(string containerSectorId, float angle, IAnimationBuilder builder)
        {
            if (!angle.IsInsignificant(0.01f))
            {
                builder.Rotation.RotateByAngleWithDuration(containerSectorId, angle, 500);
            }
        }
    }
}
