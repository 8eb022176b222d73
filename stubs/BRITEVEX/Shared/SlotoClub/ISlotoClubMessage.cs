// Stand-in for the framework's club message (BRITEVEX.Shared.SlotoClub.ISlotoClubMessage): a message of the club panel,
// of a kind (what the player did there).
using BRITEVEX.Shared.SlotoClub.Model.Dto;

namespace BRITEVEX.Shared.SlotoClub
{
    public interface ISlotoClubMessage
    {
        SlotoClubMessageType Type { get; }
    }
}
