/*
 * Wraps the bonus game API for stamp mini-games. A preview is fetched as a DTO and handed to the
 * model builder together with the requested game type. Playing and stopping both go through the
 * same play call with different pick ids. Failures are logged and turned into null or
 * StampMiniGamePlayModel.Empty, so callers see no exception from these methods.
 */
using System;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Service.V2;
using BRITEVEX.StampCards.Api.Dto;
using BRITEVEX.StampCards.Dto;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.Model.Builder;
using XLog;

namespace BRITEVEX.StampCards.Services
{
    public class StampCardsMiniGameService : IStampCardsMiniGameService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StampCardsMiniGameService));

        private readonly IBonusGameServiceV2Api _api;
        private readonly IStampMiniGameModelBuilder _builder;

        public StampCardsMiniGameService(IBonusGameServiceV2Api api, IStampMiniGameModelBuilder builder)
        {
            _api = api;
            _builder = builder;
        }

        public async Task<StampMiniGameModel> GetGamePreview(string gameId, StampMiniGameType gameType)
        {
            var stampMiniGameDto = await GetMiniGameDto(gameId);

            // When GetMiniGameDto returns null, that null is still passed on to the builder.
            return _builder.BuildMiniGame(stampMiniGameDto, gameType);
        }

        public Task<StampMiniGamePlayModel> PlayGame(string gameId)
        {
            // A normal play sends pick id 0.
            const int pickedId = 0;

            return PlayInternal(gameId, pickedId);
        }

        public Task<StampMiniGamePlayModel> StopGame(string gameId)
        {
            // Stopping is not a separate endpoint; it is a play request carrying the fixed pick id
            // 1000.
            const int stopId = 1000;

            return PlayInternal(gameId, stopId);
        }

        public Task<BonusGameApiDescriptionDto> GetBonusGameInfos(string gameType, bool retry)
        {
            return _api.GetBonusGameInfos(gameType, retry);
        }

        private async Task<StampMiniGameDto> GetMiniGameDto(string gameId)
        {
            // A null or empty id returns null without calling the API.
            if (string.IsNullOrEmpty(gameId))
            {
                Log.Info($"Can not get {nameof(GetMiniGameDto)} string.IsNullOrEmpty(gameId)");

                return null;
            }

            try
            {
                return await _api.GetGamePreview<StampMiniGameDto>(gameId);
            }
            catch (Exception e)
            {
                // Any exception from the request is swallowed and logged at Info level, and the
                // preview path continues with null.
                Log.Info($"Error {nameof(_api.GetGamePreview)} for gameId:{gameId}", e);

                return null;
            }
        }

        private async Task<StampMiniGamePlayModel> PlayInternal(string gameId, int pickedId)
        {
            try
            {
                var dto = await _api.PlayBonusGame<StampMiniGamePlayDto>(gameId, pickedId);

                // Only winItemId is taken from the response.
                return new StampMiniGamePlayModel(dto.winItemId);
            }
            catch (Exception e)
            {
                Log.Error($"{nameof(PlayGame)} error.", e);

                // Both PlayGame and StopGame fall back to the shared Empty model on error.
                return StampMiniGamePlayModel.Empty;
            }
        }
    }
}
