/*
 * Fetches a restoring-type mini-game preview for a game id, turns it into a reward model and
 * stores it for later recovery. The execution strategy turns recoverable exceptions from the
 * service into a null result, and the builder receives that result together with the game id. A
 * model equal to StampRewardModel.Empty is logged as an error and is not stored.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.Model.Builder;
using BRITEVEX.StampCards.Storage;
using BRITEVEX.StampCards.View.Error;
using BRITEVEX.StampCards.Services;
using XLog;

namespace BRITEVEX.StampCards.Command
{
    public class StampCardPrepareRecoveryCommand : IStampCardPrepareRecoveryCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StampCardPrepareRecoveryCommand));
        private readonly IStampMiniGameModelBuilder _builder;
        private readonly IStampMiniGamesStorage _miniGamesStorage;
        private readonly IStampCardsMiniGameService _miniGameService;
        private readonly IExecutionStrategies _executionStrategies;
        
        public StampCardPrepareRecoveryCommand(IStampMiniGameModelBuilder builder, IStampMiniGamesStorage miniGamesStorage, IStampCardsMiniGameService miniGameService, IExecutionStrategies executionStrategies)
        {
            _builder = builder;
            _miniGamesStorage = miniGamesStorage;
            _miniGameService = miniGameService;
            _executionStrategies = executionStrategies;
        }

        public async Task Execute(string gameId)
        {
            var gameModel = await GetGamePreview(gameId);
            // This comparison is the only gate before storage, so any model the builder returns
            // that is not Empty is saved.
            if (gameModel == StampRewardModel.Empty)
            {
                Log.Error($"Failed to receive info for gameId {gameId}.");
                return;
            }
            
            SaveToStorage(gameId, gameModel);
        }

        private async Task<StampRewardModel> GetGamePreview(string gameId)
        {
            var gameResult = await Exec.AsyncBlock(() => _miniGameService.GetGamePreview(gameId, StampMiniGameType.Restoring))
                                        .With(func => _executionStrategies.ReturnOnRecoverableException<StampMiniGameModel>(func, null))
                                        .Build();

            return _builder.BuildRewardModelForRestoring(gameResult, gameId);
        }

        /// <summary>
        /// messageId holds the game id and appears only in the log line; AddGame receives only the
        /// model.
        /// </summary>
        private void SaveToStorage(string messageId, StampRewardModel gameModel)
        {
            Log.Info($"_miniGamesStorage.AddGame, gameId = {messageId}.");
            _miniGamesStorage.AddGame(gameModel);
        }
    }
}
