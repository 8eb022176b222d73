// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress.PinataEndFreeSpinPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress
{
    public partial class PinataEndFreeSpinPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.IEndFreeSpinPopupBuilder
    {
        /// <summary>
        /// The wrapped builder is an EndFreeSpinPopupBuilder made from arg0, the first argument; it
        /// is assigned once here, and every popup this class creates comes from it.
        /// </summary>
        public PinataEndFreeSpinPopupBuilder(string arg0, global::BRITEVEX.TextValueFormatter.Implementation.Container.DefaultRangeFormatContainer arg1) { _builder = new global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreeSpinPopupBuilder(arg0); }
        /// <summary>
        /// The inner builder that each CreatePopup call is forwarded to; it is set in the
        /// constructor to a new object and is readonly, so it is never null or replaced afterwards.
        /// </summary>
        private readonly global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.IEndFreeSpinPopupBuilder _builder;
        /// <summary>
        /// Returns whatever the inner builder creates from the same factory, spin response and
        /// start-game response; an omitted startGameResponse defaults to null and is passed on as
        /// is.
        /// </summary>
        public global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopup CreatePopup(global::BRITEVEX.Machines.Resources.MachinesUIFactory factory, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse = null)
            => _builder.CreatePopup(factory, currentResponse, startGameResponse);
    }
}
