// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, global::BRITEVEX.Machines.Slots.Components.FakeReels.IMultiEngineIconEnumerator
    {
        public MultiEngineIconEnumeratorComponent() { }
        protected virtual void AssignFakeReels(int index, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> newFakeReels) { }
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> CopyReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> newFakeReels) => default;
        public virtual dynamic CurrentFakeReels { get; set; }
        protected virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> GetCurrentFakeReelsForReelEngine(int engineIndex) => default;
        protected virtual global::System.Func<int, int> GetIconsRandomFunc(int index) => default;
        protected virtual int GetReelCount(int engineIndex) => default;
        public virtual global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.IIconEnumerator> IconEnumerators { get; set; }
        /// <summary>The reel engine component whose engines spin through these enumerators.</summary>
        protected MultiEngineReelEngineComponent ReelEngineComponent { get; private set; }
        public virtual void WithReelEngineComponent(MultiEngineReelEngineComponent reelEngineComponent) => ReelEngineComponent = reelEngineComponent;
        protected virtual void InjectWinTapes(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) { }
        public MultiEngineIconEnumeratorComponent(global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent responseHolder) { Game = game; }

        /// <summary>The game the machine runs in (its random source gives the fake reels' icons).</summary>
        protected global::Monosyne.Game Game { get; }
        protected virtual void ReelEngineOnReelStopped(global::BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo engineInfo, int reel) { }
        public virtual dynamic SavedFakeReels { get; set; }
    }
}
