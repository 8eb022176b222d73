/*
 * Write side: stores a challenge model under a clan id and holds a cache token.
 */
using BRITEVEX.ClansChallenges.API.Public.Model;

namespace BRITEVEX.ClansMascot.Common.Storage
{
    internal interface IMascotChallengeStorageMutable
    {
        void UpdateMascotChallengeModel(ChallengeFullModel challengeModel, string clanId);
        string CacheToken { get; set; }
    }
}
