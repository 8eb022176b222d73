// Stand-in for the framework's club message kinds (BRITEVEX.Shared.SlotoClub.Model.Dto.SlotoClubMessageType).
namespace BRITEVEX.Shared.SlotoClub.Model.Dto
{
    public enum SlotoClubMessageType
    {
        ClickedOnProfile,
        ClickedToPlayAllGames
    }
}
