/*
 * Deserialized single playlist: its id, machine ids, cover, display flags and last update time in
 * milliseconds.
 */
namespace BRITEVEX.MachinePlaylists.Model.Dto
{
    public class MachinePlaylistDto
    {
        public string id;
        public int[] machines;
        public MachinePlaylistCoverDto cover;
        public ClientInfoDto clientInfo;
        public long lastUpdateMillis;
    }
}
