/*
 * Loads the CasinoGuard settings from the game settings API under the "casinoguard" key on first
 * use. It falls back to defaults when the response is not successful or has no casinoguard
 * section.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.CasinoGuard.Dto.Settings;
using BRITEVEX.CasinoGuard.Model.Builder;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.GameSettings.Api;
using BRITEVEX.GameSettings.Model.Response;

namespace BRITEVEX.CasinoGuard.Command {
    public class CasinoGuardInitializeSettingsCommand {
        private readonly CasinoGuardSettings _guardSettings;
        private readonly IGameSettingsApi _gameSettingsApi;

        public CasinoGuardInitializeSettingsCommand(CasinoGuardSettings guardSettings,
            IGameSettingsApi gameSettingsApi) {
            _guardSettings = guardSettings;
            _gameSettingsApi = gameSettingsApi;
        }

        public async Task Execute(CancellationToken token) {
            // Once the settings are initialized, later calls return at once without another
            // request.
            if (!_guardSettings.IsInitialized) {
                var response = await _gameSettingsApi.GetSettings
                    <CasinoGuardSettingsContainerDto, CasinoGuardSettingsBuilder>
                        ("casinoguard", new CasinoGuardSettingsBuilder());

                // If cancellation is requested after the fetch, this throws before either
                // initializer runs. The settings stay uninitialized, so a later call fetches
                // again.
                token.ThrowIfCancellationRequested();
                if (response.Status == SettingsResponseStatus.Success && response.Model.casinoguard != null) {
                    _guardSettings.InitializeSettings(response.Model.casinoguard);
                } else {
                    _guardSettings.InitializeWithDefault();
                }
            }
        }
    }
}
