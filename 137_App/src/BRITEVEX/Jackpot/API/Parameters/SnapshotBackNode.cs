// Stand-in for the framework's snapshot back node (BRITEVEX.Jackpot.API.Parameters.SnapshotBackNode): the container a machine's
// scene is drawn in, which can show a still snapshot of that scene in its place (while the scene behind is loaded or
// swapped); Reset drops the snapshot it holds (the screen's projection changed).

namespace BRITEVEX.Jackpot.API.Parameters
{
    public class SnapshotBackNode : Monosyne.Scene.V3.ContainerNode
    {
        public SnapshotBackNode(Monosyne.Game game) : base(game)
        {
        }

        /// <summary>The node whose snapshot is shown in place of the scene (null: the scene itself is shown).</summary>
        public Monosyne.Scene.V3.ContainerNode Snapshot { get; set; }

        public void Reset()
        {
            Snapshot = null;
        }
    }
}
