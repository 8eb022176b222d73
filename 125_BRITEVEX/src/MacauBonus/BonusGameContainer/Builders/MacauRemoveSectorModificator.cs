/*
 * Handles sectors marked RemoveBad. In the before phase it sets their previous values, highlights
 * them and hides their text, so the removal is shown before the wheel rotates. It then uses the
 * shared rotation and has no after step.
 */
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;

namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    public class MacauRemoveSectorModificator : IMacauSectorModificator
    {
        private readonly MacauSectorActionBuilder _sectorActionBuilder;

        public MacauRemoveSectorModificator(MacauSectorActionBuilder sectorActionBuilder)
        {
            _sectorActionBuilder = sectorActionBuilder;
        }

        public bool IsApplicable(MacauBonusSector sector)
        {
            return sector.Modification == MacauBonusCardModification.RemoveBad;
        }

        public void Rotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            _sectorActionBuilder.SectorRotation(sector, builder);
        }

        public void BeforeRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            // A series is used so the highlight wait finishes before the text is hidden. The text
            // state is only changed here, not waited on.
            builder.Group.Series(()=>
            {
                _sectorActionBuilder.SetSectorInitialValues(sector, builder);
                _sectorActionBuilder.HighlightSector(sector, builder);
                builder.State.ChangeState(
                    string.Format("wheel_txt_{0}",
                        sector.AnimationIndex), "hide_multiplayer");
            });
        }

        public void AfterRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
        }
    }
}
