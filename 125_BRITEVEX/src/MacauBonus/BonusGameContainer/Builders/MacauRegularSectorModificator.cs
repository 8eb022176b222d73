/*
 * Handles sectors with no modification: it sets their previous values and angles, then rotates
 * them into the new layout. It adds no highlight and no after step.
 */
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;

namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    public class MacauRegularSectorModificator : IMacauSectorModificator
    {
        private readonly MacauSectorActionBuilder _sectorActionBuilder;

        public MacauRegularSectorModificator(MacauSectorActionBuilder sectorActionBuilder)
        {
            _sectorActionBuilder = sectorActionBuilder;
        }

        public bool IsApplicable(MacauBonusSector sector)
        {
            return sector.Modification == MacauBonusCardModification.None;
        }

        public void Rotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            _sectorActionBuilder.SectorRotation(sector, builder);
        }

        public void BeforeRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            _sectorActionBuilder.SetSectorInitialValues(sector, builder);
        }

        /// <summary>
        /// Left empty: an unmodified sector needs nothing after it has rotated.
        /// </summary>
        public void AfterRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
        }
    }
}
