// Stand-in written from the program's callers: ReelsEngine.IWildEnumerator is used here but not held by this program.

namespace ReelsEngine
{
    public partial interface IWildEnumerator
    {
        int GetIconIndex(int icon, int reel, int line, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels);
        int GetIconPosition(int icon, int reel, int line, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels);
        int WildSize { get; set; }
    }
}
