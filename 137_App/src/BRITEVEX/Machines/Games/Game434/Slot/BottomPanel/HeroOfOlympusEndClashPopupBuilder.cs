// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.HeroOfOlympusEndClashPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class HeroOfOlympusEndClashPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.IEndFreeSpinPopupBuilder
    {
        /// <summary>
        /// Takes the concrete EndFreeSpinPopupBuilder that will produce every popup this object
        /// returns.
        /// </summary>
        public HeroOfOlympusEndClashPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreeSpinPopupBuilder arg0) { _builder = arg0; }
        /// <summary>
        /// Readonly and held through the interface, so the wrapped builder is fixed for the
        /// object's life.
        /// </summary>
        private readonly global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.IEndFreeSpinPopupBuilder _builder;
        /// <summary>
        /// Pure delegation: the factory and both responses go to the wrapped builder unchanged, and
        /// its popup is returned. If arg0 was null, this call throws NullReferenceException.
        /// </summary>
        public global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopup CreatePopup(global::BRITEVEX.Machines.Resources.MachinesUIFactory factory, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse = null)
            => _builder.CreatePopup(factory, currentResponse, startGameResponse);
    }
}
