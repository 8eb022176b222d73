using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Contracts.Session;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Api;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.PlayerProfile.Model.Builder;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using XLog;

namespace BRITEVEX.PlayerProfile.Service
{
    /// <summary>
    /// Reads the player profile from the profile service: its layout ("info") built into the profile model for the
    /// way the player signed in, and the data of one page ("details"). A profile that cannot be read is the Empty
    /// model; a page that cannot be read has no data.
    /// </summary>
    public class PlayerProfileService : IPlayerProfileService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PlayerProfileService");
        private readonly IPlayerProfileApi _api;
        private readonly IPlayerProfileModelBuilder _modelBuilder;
        private readonly IGameSession _gameSession;

        public PlayerProfileService(IPlayerProfileApi api, IPlayerProfileModelBuilder modelBuilder, IGameSession gameSession)
        {
            _api = api;
            _modelBuilder = modelBuilder;
            _gameSession = gameSession;
        }

        public async Task<PlayerProfileModel> GetPlayerProfileModel()
        {
            try
            {
                var dto = await _api.GetProfileConfig();
                return dto == null ? PlayerProfileModel.Empty : _modelBuilder.Build(dto, _gameSession.LoginMode);
            }
            catch (Exception e)
            {
                Log.Error($"The player profile could not be read: {e.Message}");
                return PlayerProfileModel.Empty;
            }
        }

        public async Task<List<PlayerProfileDetailsDataSourceDto>> GetPlayerProfileDetail(PlayerProfilePageType pageType)
        {
            try
            {
                var request = _api.GetProfileDetails(pageType);
                var response = request == null ? null : await request;
                return response?.aggregate?.Cast<PlayerProfileDetailsDataSourceDto>().ToList()
                       ?? new List<PlayerProfileDetailsDataSourceDto>();
            }
            catch (Exception e)
            {
                Log.Error($"The details of the {pageType} page could not be read: {e.Message}");
                return new List<PlayerProfileDetailsDataSourceDto>();
            }
        }
    }
}
