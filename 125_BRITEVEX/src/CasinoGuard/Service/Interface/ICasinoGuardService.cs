/*
 * Casino Guard service contract returning models rather than the DTOs of ICasinoGuardApi, with a
 * cancellation token on each call. The start model needs the start payload, while settings are
 * read and saved as notification settings.
 */
namespace BRITEVEX.CasinoGuard.Service.Interface
{
    using System.Threading;
    using System.Threading.Tasks;
    using Dto.Service;
    using Model;
    using Raid.Model;
    using BRITEVEX.CasinoGuard.Dto.MessagePayload;

    public interface ICasinoGuardService
    {
        Task<CasinoGuardStartModel> GetStartChallengeModel(CasinoGuardChallengeStartPayload startPayload,
            CancellationToken stopToken);
        Task<CasinoGuardChallengeModel> GetChallengeModel(CancellationToken stopToken);
        Task<CasinoGuardRaidModel> GetTriggerRaidModel(CancellationToken stopToken);
        Task AcknowledgeRaid(string challengeId, int raidIndex, CancellationToken token);

        Task<CasinoGuardUserSettingsModel> GetPushNotificationsSettings(CancellationToken token);
        
        Task SaveNotificationsEnabled(bool enabled, CancellationToken token);
    }
}
