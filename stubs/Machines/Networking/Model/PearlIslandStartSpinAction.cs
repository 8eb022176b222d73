// Stand-in written from the program's callers: Machines.Networking.Model.PearlIslandStartSpinAction is used here but not held by this program.

namespace Machines.Networking.Model
{
    public partial class PearlIslandStartSpinAction
    {
        public PearlIslandStartSpinAction() { }
        public PearlIslandStartSpinAction(dynamic reelEngine, dynamic anticipatorActivator, dynamic anticipationConfig, dynamic lineRenderObject, dynamic arg4, global::ReelsEngine.BaseGame.Config.ISpinConfig spinConfig) { }
    }
}
