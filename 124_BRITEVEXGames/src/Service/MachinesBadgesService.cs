/*
 * Loads the "badges" setting through the game settings API, using the badges model builder to
 * parse it.
 */
namespace BRITEVEX.Games.Service
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using API.Service;
    using GameSettings.Api;
    using GameSettings.Model.Response;
    using BRITEVEX.Games.Builder;

    /// <summary>
    /// Service for getting actual list of publisher machines (badges)
    /// </summary>
    public class MachinesBadgesService : IMachinesBadgesService
    {
        private readonly IGameSettingsApi _gameSettingsApi;
        private readonly IMachinesBadgesModelBuilder _languageModelBuilder;

        public MachinesBadgesService(IGameSettingsApi gameSettingsApi, IMachinesBadgesModelBuilder languageModelBuilder)
        {
            _gameSettingsApi = gameSettingsApi;
            _languageModelBuilder = languageModelBuilder;
        }

        /// <summary>
        /// Setting badges on machines
        /// </summary>
        /// <returns>Machines badges</returns>
        public async Task<List<Tuple<int, string>>> GetMachinesBadges()
        {
            var response =
                await _gameSettingsApi
                    .GetSettings<List<Tuple<int, string>>, IMachinesBadgesModelBuilder>("badges", _languageModelBuilder);

            // A Fail status gives an empty list, so callers cannot tell a failure from having no
            // badges. Any other status returns the model as it is.
            return response.Status == SettingsResponseStatus.Fail ? new List<Tuple<int, string>>() : response.Model;
        }
    }
}
