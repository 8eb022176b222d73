// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels.CashSlotBigIconsSymbolEnumerator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels
{
    public partial class CashSlotBigIconsSymbolEnumerator : global::ReelsEngine.IIconEnumerator
    {
        /// <summary>
        /// Parameterless constructor leaving AccumulationShift, CashSlotsBigIconsContext and
        /// OnStart at their defaults: null, null and false.
        /// </summary>
        public CashSlotBigIconsSymbolEnumerator() { }
        public virtual dynamic AccumulationShift { get; set; }
        /// <summary>
        /// Five of the six arguments are dynamic, so a call passing them binds at run time.
        /// </summary>
        public CashSlotBigIconsSymbolEnumerator(dynamic reelCount, dynamic lineCount, dynamic symbols, dynamic arg3, dynamic arg4, bool arg5) { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotBigIconsContext CashSlotsBigIconsContext { get; set; }
        /// <summary>
        /// Does nothing for any reel index.
        /// </summary>
        public virtual void MapSymbols(int reelIndex) { }
        public virtual bool OnStart { get; set; }
        public virtual void SetDrawableIdToEntities(int reelIndex, dynamic entityCache, dynamic entitiesEngine) { }
        /// <summary>
        /// With an int[] argument this overload is chosen over the IEnumerable&lt;int&gt; one as
        /// the more specific; both do nothing here.
        /// </summary>
        public virtual void SetWinTapes(int i, int[] winTapes) { }
        /// <summary>
        /// GetInitial and GetNext return 0 for every reel and index, so each position yields icon
        /// id 0 unless a subclass overrides them.
        /// </summary>
        public virtual int GetInitial(int reelIndex, uint entityEnumerationIndex) => default;
        public virtual int GetNext(int reelIndex, uint entityEnumerationIndex) => default;
        public virtual global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.IEnumerable<int>> GetSpinedReels() => default;
        public virtual int GetWinTapeIconLineId(int reelId, uint enumId) => default;
        public virtual void SetInitialReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> initialReels) { }
        /// <summary>
        /// Takes the position's enumeration id as a uint, whereas SetWinIndex takes a plain int win
        /// index.
        /// </summary>
        public virtual void SetMappedWinIndex(int reel, int line, uint enumerationId) { }
        public virtual void SetSpinedReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> spinedReels) { }
        public virtual void SetWinIndex(int reel, int line, int winIndex) { }
        public virtual void SetWinTapes(int reel, global::System.Collections.Generic.IEnumerable<int> tapes) { }
    }
}
