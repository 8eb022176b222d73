/*
 * Internal write side of the shiny challenge storage. Each of its five void methods updates one
 * part of the state from a single source: a state DTO, a context, hero game info, the milestone
 * user state or a milestone assets manifest.
 */
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;

namespace BRITEVEX.ShinyChallenge.Common.Interactor
{
    internal interface IShinyChallengeStorageMutator
    {
        void UpdateShinyChallengeState(ShinyChallengeStateDto stateDto);
        void UpdateStateFromContext(IShinyChallengeContext shinyChallengeViewContext);
        void UpdateHeroInfo(HeroGameInfo heroGameInfoModel);
        void UpdateMilestonesUserState(ShinyChallengeMilestonesUserStateModel milestonesUserStateModel);
        void UpdateMilestonesAssetsManifest(MilestoneAssetsManifestModel assetsManifest);
    }
}
