/*
 * Read side of challenge storage: a challenge model for a clan, and an update event.
 */
using System;
using BRITEVEX.ClansChallenges.API.Public.Model;

namespace BRITEVEX.ClansMascot.Common.Storage
{
    public interface IMascotChallengeStorage
    {
        event Action<string> ModelUpdated;
        ChallengeFullModel GetMascotChallengeModel(string clanId);
    }
}
