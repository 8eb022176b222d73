/*
 * Deserialized cover reference: the cover type and the dynamic asset id.
 */
namespace BRITEVEX.MachinePlaylists.Model.Dto
{
    public class MachinePlaylistCoverDto
    {
        public string type;
        public string assetId;
    }
}
