/*
 * Deserialized display flags of one playlist, copied into MachinePlaylistClientInfoModel.
 */
namespace BRITEVEX.MachinePlaylists.Model.Dto
{
    public class ClientInfoDto
    {
        public bool expanded;
        public bool displayNumbers;
    }
}
