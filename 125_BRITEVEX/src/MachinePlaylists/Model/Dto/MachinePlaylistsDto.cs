/*
 * Deserialized playlists response root; the validator requires a non-empty guid and lists.
 */
namespace BRITEVEX.MachinePlaylists.Model.Dto
{
    public class MachinePlaylistsDto
    {
        public string guid;
        public MachinePlaylistDto[] lists;
    }
}
