/*
 * Groups the raid model and challenge repository into one constructor argument for
 * CasinoGuardFullRaidController, which copies both fields when it is constructed.
 */
using BRITEVEX.CasinoGuard.Raid.Model;
using BRITEVEX.CasinoGuard.Service;

namespace BRITEVEX.CasinoGuard.Raid.Controller.Param 
{
    public class CasinoGuardFullRaidControllerParams
    {
        public readonly CasinoGuardRaidModel RaidModel;
        public readonly CasinoGuardChallengeRepository ChallengeRepository;
        
        public CasinoGuardFullRaidControllerParams(CasinoGuardRaidModel raidModel, CasinoGuardChallengeRepository challengeRepository)
        {
            RaidModel = raidModel;
            ChallengeRepository = challengeRepository;
        }
    }
}
