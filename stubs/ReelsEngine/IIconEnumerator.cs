// Stand-in written from the program's callers: ReelsEngine.IIconEnumerator is used here but not held by this program.

namespace ReelsEngine
{
    public partial interface IIconEnumerator
    {
        int GetInitial(int reelIndex, uint entityEnumerationIndex);
        int GetNext(int reelIndex, uint entityEnumerationIndex);
        global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.IEnumerable<int>> GetSpinedReels();
        int GetWinTapeIconLineId(int reelId, uint enumId);
        void SetInitialReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> initialReels);
        void SetMappedWinIndex(int reel, int line, uint enumerationId);
        void SetSpinedReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> spinedReels);
        void SetWinIndex(int reel, int line, int winIndex);
        void SetWinTapes(int reel, global::System.Collections.Generic.IEnumerable<int> tapes);
    }
}
