// Stand-in written from the program's callers: AnimationPlayer.Contracts.IconReelEngine is used here but not held by this program.

namespace AnimationPlayer.Contracts
{
    public partial class IconReelEngine
    {
        public IconReelEngine() { }
        public IconReelEngine(dynamic game, dynamic arg1, dynamic arg2, global::ReelsEngine.IIconModel arg3, dynamic arg4, dynamic arg5) { }
    }
}
