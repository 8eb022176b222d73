/*
 * Casino Guard API contract returning DTOs: status, raid trigger, raid acknowledgement by
 * challenge id and raid index, and reading and saving user settings. No method takes a
 * cancellation token.
 */
namespace BRITEVEX.CasinoGuard.Service.Interface
{
    using System.Threading.Tasks;
    using BRITEVEX.CasinoGuard.Dto.Service;

    public interface ICasinoGuardApi
    {
        Task<CasinoGuardChallengeStatusDto> GetStatus();
        Task<CasinoGuardTriggerRaidDto> TriggerRaid();
        Task AcknowledgeRaid(string challengeId, int raidIndex);
        Task<CasinoGuardUserSettingsDto> GetSettings();
        Task SaveSettings(CasinoGuardUserSettingsDto settings);
    }
}
