// The league points messages (registered by 123's ClansArenaModule as ILeaguePointsMessageService): no file in the tree
// hands it a message, so its events are raised by nothing here.
using System;
using BRITEVEX.Clans.Arena.League.Service;
using BRITEVEX.Clans.Arena.League.Model;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class LeaguePointsMessageService : ILeaguePointsMessageService
    {
        public event Action<LeaguePointsMessageModel> MessagesReceived = delegate { };
        public event Action<LeaguePointsMessageModel> MessagesWithChestAchievedReceived = delegate { };

        public void Dispose()
        {
        }
    }
}
