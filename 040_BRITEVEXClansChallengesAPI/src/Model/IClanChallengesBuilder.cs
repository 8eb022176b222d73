/*
 * Builds public challenge models from DTOs: short models for a list with their assets, and a full
 * model with one asset and prepared reward models. A separate full model for a challenge that has
 * not started takes only the DTO.
 */
using BRITEVEX.ClansChallenges.API.Model.Dto;
using BRITEVEX.ClansChallenges.API.Public.Model;

namespace BRITEVEX.ClansChallenges.API.Model
{
    internal interface IClanChallengesBuilder
    {
        IChallengeShortModel[] BuildShortList(ChallengeDto[] challengesListDto, ChallengeAssetsModel[] assets);

        ChallengeFullModel BuildFull(ChallengeDto challengeDto, ChallengeAssetsModel asset, ChallengeRewardModel[] rewardModelList);

        ChallengeFullModel BuildNotStartedFull(ChallengeDto challengeDto);
    }
}
