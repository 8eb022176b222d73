// The player's tie to one clan (BRITEVEX.Clans.API.Model.ClanStatusModel, which 123's ClansModelBuilder makes from GET
// public/v2/users/me/clans): the clan, whether it is the player's own clan or one the player asked to join, and the
// player's role in it.
namespace BRITEVEX.Clans.API.Model
{
    public class ClanStatusModel
    {
        /// <summary>No clan.</summary>
        public static readonly ClanStatusModel Empty = new ClanStatusModel(null, ClanStatus.Unknown, ClanUserRole.None);

        public ClanStatusModel(string clanId, ClanStatus status, ClanUserRole clanUserRole)
        {
            ClanId = clanId;
            Status = status;
            UserRole = clanUserRole;
        }

        public string ClanId { get; }

        public ClanStatus Status { get; }

        public ClanUserRole UserRole { get; }
    }
}
