/*
 * Exposes one typed listener for each of five payload types: start, in progress, complete, raid
 * alert and rule engine progress. Each is an ICasinoGuardMessageListener, so subscribers get
 * payloads already typed.
 */
namespace BRITEVEX.CasinoGuard.Service.Messaging
{
    using BRITEVEX.CasinoGuard.Dto.MessagePayload;

    public interface ICasinoGuardMessageService
    {
        ICasinoGuardMessageListener<CasinoGuardChallengeStartPayload> StartedListener { get; }
        ICasinoGuardMessageListener<CasinoGuardChallengeInProgressPayload> InProgressListener { get; }
        ICasinoGuardMessageListener<CasinoGuardChallengeCompletePayload> CompleteListener { get; }
        ICasinoGuardMessageListener<CasinoGuardRaidAlertPayload> RaidAlertListener { get; }
        ICasinoGuardMessageListener<CasinoGuardRuleEnginePayload> ProgressListener { get; }

    }
}
