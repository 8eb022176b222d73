/*
 * Animates sectors whose modification is one of the three multiplier kinds. Before rotation it
 * sets their old values, and during rotation it turns them to the new layout. After rotation, in
 * series, it highlights the sector and plays a glow that is moved to the sector's pin and angle.
 * It then hides the text, writes the full new value and shows the text again.
 */
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;

namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    public class MacauMultiplierSectorModificator : IMacauSectorModificator
    {
        private readonly MacauSectorActionBuilder _sectorActionBuilder;

        public MacauMultiplierSectorModificator(MacauSectorActionBuilder sectorActionBuilder)
        {
            _sectorActionBuilder = sectorActionBuilder;
        }

        public bool IsApplicable(MacauBonusSector sector)
        {
            return sector.Modification == MacauBonusCardModification.BestSliceMultiplied ||
                   sector.Modification == MacauBonusCardModification.DoubleAllCredits ||
                   sector.Modification == MacauBonusCardModification.WorstSliceMultiplied;
        }

        public void Rotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            _sectorActionBuilder.SectorRotation(sector, builder);
        }

        /// <summary>
        /// Starts from the previous value (Value minus ValueDiff) and the previous angles, so the
        /// after phase can show the change.
        /// </summary>
        public void BeforeRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            _sectorActionBuilder.SetSectorInitialValues(sector, builder);
        }

        public void AfterRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            var glowItem = string.Format("multiplier_glow_{0}", sector.AnimationIndex);
            // Runs in series so the glow starts only after the highlight wait, and the text swap
            // happens only after the glow state is set.
            builder.Group.Series(()=>
            {
                _sectorActionBuilder.HighlightSector(sector, builder);
                builder.Position.ChangePosition(glowItem, string.Format("multiplier_glow_pin{0}", sector.AnimationIndex))
                    .Rotation.SetAngle(glowItem, sector.Angle)
                    .State.ChangeState(glowItem, "play");
                _sectorActionBuilder.HideSectorText(sector, builder);
                // No diff is subtracted here, so the text shows the sector's current value.
                _sectorActionBuilder.SetSectorText(sector, builder);
                _sectorActionBuilder.ShowSectorText(sector, builder);
            });
        }
    }
}
