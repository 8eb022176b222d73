/*
 * Turns Casino Guard DTOs and message payloads into models. BuildStartModel needs both the start
 * payload and a status DTO, while each other method takes one input; ParseProgressMessage has the
 * same shape as the Build methods.
 */
namespace BRITEVEX.CasinoGuard.Model.Builder
{
    using BRITEVEX.CasinoGuard.Dto.MessagePayload;
    using BRITEVEX.CasinoGuard.Dto.Service;
    using BRITEVEX.CasinoGuard.Raid.Model;

    public interface ICasinoGuardModelBuilder
    {
        CasinoGuardChallengeModel BuildStatusModel(CasinoGuardChallengeStatusDto statusDto);

        CasinoGuardStartModel BuildStartModel(CasinoGuardChallengeStartPayload startPayload,
            CasinoGuardChallengeStatusDto statusDto);

        CasinoGuardCompleteModel BuildCompleteModel(CasinoGuardChallengeCompletePayload challengeCompletePayload);

        CasinoGuardProgressModel ParseProgressMessage(CasinoGuardRuleEnginePayload ruleEnginePayload);

        CasinoGuardRaidModel BuildRaidModel(CasinoGuardTriggerRaidDto raidDto);
    }
}
