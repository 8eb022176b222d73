// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorStartFreeSpinPopupBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorStartFreeSpinPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
        /// <summary>
        /// The wrapped builder stays null here, so CreatePopup falls back to the base builder's own
        /// popup.
        /// </summary>
        public KingsValorStartFreeSpinPopupBuilder() { }
        /// <summary>
        /// This wraps another start-free-spin builder, and every later popup request is handed to
        /// it instead of to the base.
        /// </summary>
        public KingsValorStartFreeSpinPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder arg0) { _builder = arg0; }
        /// <summary>
        /// The field is typed as the interface, so only CreatePopup is reached through it, and null
        /// means no delegate was given.
        /// </summary>
        private readonly global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.IFreeSpinPopupBuilder _builder;
        /// <summary>
        /// Factory, current response and start-game response pass through unchanged to whichever
        /// builder is chosen.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.FreeSpinsPopupBase CreatePopup(global::BRITEVEX.Machines.Resources.MachinesUIFactory factory, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse = null)
            => _builder != null ? _builder.CreatePopup(factory, currentResponse, startGameResponse) : base.CreatePopup(factory, currentResponse, startGameResponse);
    }
}
