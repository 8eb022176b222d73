// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.SegmentedFakeReelsIconEnumeratorComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;


namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class SegmentedFakeReelsIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconEnumeratorComponent
    {
        public SegmentedFakeReelsIconEnumeratorComponent() : base() { }
        public SegmentedFakeReelsIconEnumeratorComponent(global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent responseHolder) : base(game, configComponent, responseHolder) { }
        public string[] FeaturesIds { get; set; }
        /// <summary>Each game field's fake reels config (as the multi-engine fake-reels enumerator's).</summary>
        public global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.IFakeReelsConfig[] Configs { get; set; }
    }
}
