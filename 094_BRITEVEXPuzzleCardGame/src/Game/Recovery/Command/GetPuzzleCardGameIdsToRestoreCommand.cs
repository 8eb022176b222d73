/*
 * Fetches the IDs of puzzle card games that the bonus game service reports for a game type, for
 * the restore flow. Execute refuses to fetch while the stored feature is still running. TryRestore
 * calls the service through two execution strategies and projects the returned games to their IDs.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Recovery.Command
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Service.V1;
    using ApiCommunication.Network;
    using Core;
    using Core.Utils;
    using SF.Common.Utils;
    using Root.Storage;

    internal class GetPuzzleCardGameIdsToRestoreCommand : IGetPuzzleCardGameIdsToRestoreCommand
    {
        #region Fields

        private readonly IPuzzleCardGameFeatureStorage _storage;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IBonusGameServiceInfoApi _service;

        #endregion

        public GetPuzzleCardGameIdsToRestoreCommand(IPuzzleCardGameFeatureStorage storage, IExecutionStrategies executionStrategies, IBonusGameServiceInfoApi service)
        {
            _storage = storage;
            _service = service;
            _executionStrategies = executionStrategies;
        }

        #region Implementation of Command<in string,out Task<string[]>>

        public async Task<string[]> Execute(string gameType, CancellationToken cancellationToken)
        {
            // A stored feature that is not Completed means a game is on screen, so null is
            // returned and nothing is restored over it. An empty storage or a completed feature
            // lets the fetch go ahead.
            if (_storage.Feature != null && !_storage.Feature.Completed) return null;

            return await TryRestore(gameType);
        }
        #endregion

        public async Task<string[]> TryRestore(string gameType)
        {
            var infos = await Exec
                .AsyncBlock(() => _service.GetBonusGameInfos(gameType, false))
                .With(func => _executionStrategies.ReturnOnException<NoResponseException, BonusGameApiDescriptionDto>(func, null, null))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();

            // A null result from the strategies gives a null array, which the restore command
            // treats as no games.
            return infos?.games.Select(dto => dto.gameId).ToArray();
        }
    }
}
