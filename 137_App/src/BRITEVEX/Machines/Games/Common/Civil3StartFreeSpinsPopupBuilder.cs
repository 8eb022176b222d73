// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.Civil3StartFreeSpinsPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Common
{
    public partial class Civil3StartFreeSpinsPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
        /// <summary>
        /// With no builder given, CreatePopup falls through to the base StartFreeSpinPopupBuilder's
        /// popup.
        /// </summary>
        public Civil3StartFreeSpinsPopupBuilder() { }
        /// <summary>
        /// Wraps another start free spins popup builder; CreatePopup then forwards the factory and
        /// both responses to it unchanged instead of building its own.
        /// </summary>
        public Civil3StartFreeSpinsPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder arg0) { _builder = arg0; }
        private readonly global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.IFreeSpinPopupBuilder _builder;
        /// <summary>
        /// Chooses per call: a held builder wins, and a null one (from the parameterless
        /// constructor, or null passed in) gives the base popup.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.FreeSpinsPopupBase CreatePopup(global::BRITEVEX.Machines.Resources.MachinesUIFactory factory, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse = null)
            => _builder != null ? _builder.CreatePopup(factory, currentResponse, startGameResponse) : base.CreatePopup(factory, currentResponse, startGameResponse);
    }
}
