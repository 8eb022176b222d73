// Stand-in written from the program's callers: Machines.Networking.Model.PearlIslandFreeFallRegularSpinLineAction is used here but not held by this program.

namespace Machines.Networking.Model
{
    public partial class PearlIslandFreeFallRegularSpinLineAction
    {
        public PearlIslandFreeFallRegularSpinLineAction() { }
        public PearlIslandFreeFallRegularSpinLineAction(dynamic reelEngine, dynamic viewReels, dynamic winLines, dynamic lineModel, dynamic lineRenderObject, dynamic arg5, string arg6, dynamic wildIcons, dynamic arg8) { }
    }
}
