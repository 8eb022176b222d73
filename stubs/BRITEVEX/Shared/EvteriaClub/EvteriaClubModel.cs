// Stand-in for the framework's club model of the signed-in player (BRITEVEX.Shared.EvteriaClub.EvteriaClubModel).
namespace BRITEVEX.Shared.EvteriaClub
{
    public class EvteriaClubModel
    {
    }
}
