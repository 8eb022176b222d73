/*
 * Immutable playlists response. Guid tags click analytics, and MachinePlaylists lists the
 * playlists in display order.
 */
namespace BRITEVEX.MachinePlaylists.Model
{
    public class MachinePlaylistsModel
    {
        public readonly string Guid;
        public readonly MachinePlaylistModel[] MachinePlaylists;

        public MachinePlaylistsModel(string guid, MachinePlaylistModel[] machinePlaylists)
        {
            Guid = guid;
            MachinePlaylists = machinePlaylists;
        }

        /// <summary>
        /// Returned by the model builder when validation fails; the controller skips building when
        /// it gets this instance.
        /// </summary>
        public static readonly MachinePlaylistsModel Empty =
            new MachinePlaylistsModel(string.Empty, System.Array.Empty<MachinePlaylistModel>());
    }
}
