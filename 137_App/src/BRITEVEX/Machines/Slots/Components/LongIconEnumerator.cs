// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.LongIconEnumerator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class LongIconEnumerator : global::ReelsEngine.IIconEnumerator
    {
        /// <summary>
        /// The parameterless constructor sets nothing, and the other one ignores its column count,
        /// row count and long icons and keeps none of them, so both build the same enumerator.
        /// </summary>
        public LongIconEnumerator() { }
        public LongIconEnumerator(int slotColumns, int slotRows, dynamic longIcons) { }
        /// <summary>
        /// GetInitial and GetNext ignore their arguments and return 0, and GetSpinedReels returns
        /// null. Each is virtual, so a subclass can supply real values.
        /// </summary>
        public virtual int GetInitial(int reelIndex, uint entityEnumerationIndex) => default;
        public virtual int GetNext(int reelIndex, uint entityEnumerationIndex) => default;
        public virtual global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.IEnumerable<int>> GetSpinedReels() => default;
        public virtual int GetWinTapeIconLineId(int reelId, uint enumId) => default;
        /// <summary>
        /// The setters discard what they are given, so GetSpinedReels still returns null after a
        /// call to SetSpinedReels.
        /// </summary>
        public virtual void SetInitialReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> initialReels) { }
        public virtual void SetMappedWinIndex(int reel, int line, uint enumerationId) { }
        public virtual void SetSpinedReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> spinedReels) { }
        public virtual void SetWinIndex(int reel, int line, int winIndex) { }
        public virtual void SetWinTapes(int reel, global::System.Collections.Generic.IEnumerable<int> tapes) { }
    }
}
