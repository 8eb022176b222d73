// Written from the program's callers: the snapshot interactor of BRITEVEX.Jackpot.API.Parameters.ISnapshotInteractor (the
// session's and each machine's): it draws on the machine's snapshot back node, showing a still of a scene in the
// machine's place while the machine's scene behind is swapped (a bonus game, a jackpot mini-game) and dropping it after.
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.Jackpot.API.Parameters
{
    public class SnapshotInteractor : ISnapshotInteractor
    {
        private SnapshotBackNode _backNode;
        private ContainerNode _taken;

        public void Initialize(SnapshotBackNode backNode)
        {
            _backNode = backNode;
        }

        /// <summary>Takes a still of the scene; it is shown once added (at once when addToTexture is set).</summary>
        public Task TakeSnapshot(ContainerNode scene, CancellationToken cancellationToken, bool addToTexture)
        {
            cancellationToken.ThrowIfCancellationRequested();
            _taken = scene;
            if (addToTexture)
                AddCurrentSnapshotToTexture();
            return Task.CompletedTask;
        }

        public void AddCurrentSnapshotToTexture()
        {
            if (_backNode != null)
                _backNode.Snapshot = _taken;
        }

        public void RemoveSnapshot()
        {
            _taken = null;
            _backNode?.Reset();
        }
    }
}
