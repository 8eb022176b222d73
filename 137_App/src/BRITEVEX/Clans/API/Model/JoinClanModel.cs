// The answer to a request to join a clan (123's ClansService.JoinClan, built from the server's answer code).
namespace BRITEVEX.Clans.API.Model
{
    public class JoinClanModel
    {
        public JoinClanModel(ClanResponseResult result)
        {
            Result = result;
        }

        public ClanResponseResult Result { get; }
    }
}
