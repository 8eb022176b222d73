// Stand-in written from the program's callers: BRITEVEX.Machines.Utils.ISceneBehavior is used here but not held by this program.

namespace BRITEVEX.Machines.Utils
{
    public partial interface ISceneBehavior : global::System.IDisposable
    {
        void AttachTo(global::Monosyne.Scene.V3.AbstractNode node);
    }
}
