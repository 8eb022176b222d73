// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.HeroOfOlympusStartFreeSpinsPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class HeroOfOlympusStartFreeSpinsPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
        /// <summary>
        /// Leaves _builder null, which makes CreatePopup fall back to the inherited
        /// StartFreeSpinPopupBuilder logic.
        /// </summary>
        public HeroOfOlympusStartFreeSpinsPopupBuilder() { }
        /// <summary>
        /// With a builder given, this object, though it derives from the same builder type, hands
        /// each popup request to that other instance instead of running its own inherited logic.
        /// </summary>
        public HeroOfOlympusStartFreeSpinsPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder arg0) { _builder = arg0; }
        /// <summary>
        /// Readonly. It is null after the parameterless constructor or when null is passed, and
        /// that null is what selects the base path.
        /// </summary>
        private readonly global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.IFreeSpinPopupBuilder _builder;
        /// <summary>
        /// Example: new HeroOfOlympusStartFreeSpinsPopupBuilder() runs base.CreatePopup, while new
        /// HeroOfOlympusStartFreeSpinsPopupBuilder(b) returns b.CreatePopup with the same three
        /// arguments.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.FreeSpinsPopupBase CreatePopup(global::BRITEVEX.Machines.Resources.MachinesUIFactory factory, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse = null)
            => _builder != null ? _builder.CreatePopup(factory, currentResponse, startGameResponse) : base.CreatePopup(factory, currentResponse, startGameResponse);
    }
}
