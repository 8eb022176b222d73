/*
 * Immutable playlist entry built from its DTO. Machines holds game ids in icon order, and each id
 * is resolved against the games repository. Cover selects the assets to load, and ClientInfo sets
 * the expand and number display flags.
 */
namespace BRITEVEX.MachinePlaylists.Model
{
    public class MachinePlaylistModel
    {
        public readonly string Id;
        public readonly int[] Machines;
        public readonly MachinePlaylistCoverModel Cover;
        public readonly MachinePlaylistClientInfoModel ClientInfo;
        public readonly long LastUpdateMillis;

        public MachinePlaylistModel(string id, int[] machines, MachinePlaylistCoverModel cover,
            MachinePlaylistClientInfoModel clientInfo, long lastUpdateMillis)
        {
            Id = id;
            Machines = machines;
            Cover = cover;
            ClientInfo = clientInfo;
            LastUpdateMillis = lastUpdateMillis;
        }
    }
}
