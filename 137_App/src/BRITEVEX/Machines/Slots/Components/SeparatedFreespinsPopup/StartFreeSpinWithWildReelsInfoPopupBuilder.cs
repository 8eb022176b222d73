// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.StartFreeSpinWithWildReelsInfoPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup
{
    public partial class StartFreeSpinWithWildReelsInfoPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
        /// <summary>
        /// With this constructor no inner builder is set, so CreatePopup always falls back to the
        /// base builder.
        /// </summary>
        public StartFreeSpinWithWildReelsInfoPopupBuilder() { }
        /// <summary>
        /// Keeps arg0 as the builder that CreatePopup hands off to; passing null gives the base
        /// builder's popup instead.
        /// </summary>
        public StartFreeSpinWithWildReelsInfoPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.IFreeSpinPopupBuilder arg0, global::System.Collections.Generic.KeyValuePair<int, string>[] wildCounterByFreeSpinMode, bool arg2) { _builder = arg0; }
        private readonly global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.IFreeSpinPopupBuilder _builder;
        /// <summary>
        /// Passes factory, currentResponse and startGameResponse unchanged to the inner builder
        /// when one is set, and otherwise to the base; startGameResponse is null unless the caller
        /// supplies it.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.FreeSpinsPopupBase CreatePopup(global::BRITEVEX.Machines.Resources.MachinesUIFactory factory, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse = null)
            => _builder != null ? _builder.CreatePopup(factory, currentResponse, startGameResponse) : base.CreatePopup(factory, currentResponse, startGameResponse);
    }
}
