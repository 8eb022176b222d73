/*
 * Builds the animation steps for wheel sectors whose modification is DuplicateBest, NewSlice or
 * PlusTwoSpins, passing most of the work to the shared MacauSectorActionBuilder. Before rotation,
 * the sector gets its initial values, its modification's wheel animation state and default text.
 * Rotation is delegated unchanged. After rotation, the text is set and shown in one series.
 */
namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    using Models;

    using BRITEVEX.AnimationBuilder.Contracts.Builders;
    using BRITEVEX.AnimationBuilder.Implementation;

    public class MacauAddSectorModificator : IMacauSectorModificator
    {
        private readonly MacauSectorActionBuilder _sectorActionBuilder;

        public MacauAddSectorModificator(MacauSectorActionBuilder sectorActionBuilder)
        {
            this._sectorActionBuilder = sectorActionBuilder;
        }

        public bool IsApplicable(MacauBonusSector sector)
        {
            return sector.Modification == MacauBonusCardModification.DuplicateBest ||
                sector.Modification == MacauBonusCardModification.NewSlice ||
                sector.Modification == MacauBonusCardModification.PlusTwoSpins;
        }

        public void Rotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            this._sectorActionBuilder.SectorRotation(sector, builder);
        }

        public void BeforeRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            this._sectorActionBuilder.SetSectorInitialValues(sector, builder);
            // The state name is the modification's card state with "_wheel_anim" added, set on the
            // sector's own node; for example, AnimationIndex 3 targets "sector_3".
            builder.State.ChangeState($"sector_{sector.AnimationIndex}", MacauBonusConstants.ModificationCardStateMap[sector.Modification] + "_wheel_anim");
            builder.State.ChangeState($"wheel_txt_{sector.AnimationIndex}", "default");
        }

        public void AfterRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            // Running these in series means the text is changed before it is shown, not at the
            // same time.
            builder.Group.Series(() =>
            {
                this._sectorActionBuilder.SetSectorText(sector, builder);
                this._sectorActionBuilder.ShowSectorText(sector, builder);
            });
        }
    }
}
