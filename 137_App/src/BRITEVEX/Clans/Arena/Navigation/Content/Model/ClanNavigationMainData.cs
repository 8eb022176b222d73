// What the clan navigation popup is built for (BRITEVEX.Clans.Arena.Navigation.Content.Model.ClanNavigationMainData, which
// 123's navigation popup provider and button verificators read): the clan and the player's role in it, and the token
// that ends the building when the navigation closes.
using System.Threading;
using BRITEVEX.Clans.API.Model;

namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public class ClanNavigationMainData
    {
        public ClanNavigationMainData(string clanId, ClanUserRole userRole, CancellationToken stopToken)
        {
            ClanId = clanId;
            UserRole = userRole;
            StopToken = stopToken;
        }

        public string ClanId { get; }

        public ClanUserRole UserRole { get; }

        public CancellationToken StopToken { get; }
    }
}
