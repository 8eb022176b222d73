/*
 * Wraps the game API. Play, finish and preview results pass through the shared data builder, which
 * turns each DTO into a model. Those three calls run in an execution block whose strategy returns
 * the DTO type's default when it meets an exception it treats as recoverable. Such a failure
 * therefore reaches the builder as that default instead of throwing. The two reject calls await
 * the API directly, so their exceptions reach the caller.
 */
using System.Threading.Tasks;
using SF.Common.Utils;
using BRITEVEX.SilverLion.Api;
using BRITEVEX.SilverLion.Data.Dto;
using BRITEVEX.SilverLion.Data.Model;
using Core.Utils;
using BRITEVEX.SilverLion.Data;

namespace BRITEVEX.SilverLion.Service
{
    public class SilverLionTapsGameService : ISilverLionTapsGameService
    {
        private readonly SilverLionTapsGameDataBuilder _dataBuilder;
        private readonly ISilverLionTapGameApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        
        public SilverLionTapsGameService(IExecutionStrategies executionStrategies, 
                                        ISilverLionTapGameApi api, 
                                        SilverLionTapsGameDataBuilder dataBuilder)
        {
            _executionStrategies = executionStrategies;
            _api = api;
            _dataBuilder = dataBuilder;
        }

        public async Task<SilverLionTapGamePlayModel> PlayGame(string guid, string gameType)
        {
            // After a recoverable failure, playDto holds default(SilverLionTapGamePlayDto), and
            // BuildPlayModel receives it unchanged.
            var playDto = await Exec
                .AsyncBlock<SilverLionTapGamePlayDto>(() => _api.GetPlayGameDto(guid, gameType))
                .With(func =>
                          _executionStrategies.ReturnOnRecoverableException(func, default(SilverLionTapGamePlayDto)))
                .Build();
            return _dataBuilder.BuildPlayModel(playDto);
        }

        /// <summary>
        /// The guid, tap count and game type go to the API unchanged; the tap count is not checked
        /// here.
        /// </summary>
        public async Task<SilverLionTapGameFinishModel> FinishGame(string guid, int totalTapsCount, string gameType)
        {
            var finishDto = await Exec
                .AsyncBlock<SilverLionTapGameFinishDto>(() => _api.GetFinishGameDto(guid, totalTapsCount, gameType))
                .With(func =>
                          _executionStrategies.ReturnOnRecoverableException(func, default(SilverLionTapGameFinishDto)))
                .Build();
            return _dataBuilder.BuildFinishModel(finishDto);
        }

        public async Task RejectPlayOffer(string guid)
        {
            await _api.RejectPlay(guid);
        }

        public async Task RejectPremiumRound(string guid)
        {
            await _api.RejectPremiumRound(guid);
        }

        public async Task<SilverLionTapGamePreviewModel[]> GetPreview()
        {
            // An array's default is null, so BuildGamesPreview gets null, not an empty array,
            // after a recoverable failure.
            var previewDto = await Exec
                .AsyncBlock<SilverLionTapGamePreviewDto[]>(() => _api.GetGamesPreview())
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(SilverLionTapGamePreviewDto[])))
                .Build();
            
            return _dataBuilder.BuildGamesPreview(previewDto);
        }
    }
}
