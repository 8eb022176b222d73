// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Parameters.ISnapshotInteractor is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Parameters
{
    public partial interface ISnapshotInteractor
    {
        void AddCurrentSnapshotToTexture();
        void Initialize(global::BRITEVEX.Jackpot.API.Parameters.SnapshotBackNode arg0);
        void RemoveSnapshot();
        global::System.Threading.Tasks.Task TakeSnapshot(global::Monosyne.Scene.V3.ContainerNode arg0, global::System.Threading.CancellationToken none, bool arg2);
    }
}
