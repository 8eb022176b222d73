// Stand-in for the framework's club membership contract (BRITEVEX.Contracts.Session.ISlotoClubModelRepositoryProvider):
// whether the signed-in player is a member of the club.
namespace BRITEVEX.Contracts.Session
{
    public interface ISlotoClubModelRepositoryProvider
    {
        bool InClub { get; }
    }
}
