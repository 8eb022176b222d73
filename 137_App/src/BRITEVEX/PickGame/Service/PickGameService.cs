/*
 * Reads a pick game's board from the pick game API, checks it with PickGameDataValidator, gathers
 * every distinct bundle id the board pays, fetches those bundles and has PickGameModelsBuilder
 * turn the DTO and bundles into one board model. GetBoardInfo runs that under the
 * recoverable-failure strategy and stores its result per game type. GetCachedBoardInfo reads that
 * store without calling the server. PickItem sends a pick and builds its model through the same
 * builder, leaving the store untouched.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.PickGame.API;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.PickGame.Model;
using BRITEVEX.PickGame.Model.Dto;

namespace BRITEVEX.PickGame.Service
{
    /// <summary>
    /// A pick game's board, read from the pick game service with the bundles its items and boards pay, and kept as the
    /// type's last board; a pick sent to the service. A recoverable failure gives the model's Empty (and a failed board
    /// is kept as Empty).
    /// </summary>
    public class PickGameService : IPickGameService
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IPickGameApi _pickGameApi;
        private readonly IBundlesService _bundlesService;
        private readonly PickGameModelsBuilder _pickGameModelsBuilder;
        /// <summary>
        /// One board per game type. Each GetBoardInfo call overwrites it, whatever it returns, and
        /// when two calls for one type overlap, the one that finishes last wins.
        /// </summary>
        private readonly ConcurrentDictionary<PickGameType, PickGameBoardInfoModel> _boards =
            new ConcurrentDictionary<PickGameType, PickGameBoardInfoModel>();

        public PickGameService(IExecutionStrategies executionStrategies, IPickGameApi pickGameApi,
            IBundlesService bundlesService, PickGameModelsBuilder pickGameModelsBuilder)
        {
            _executionStrategies = executionStrategies;
            _pickGameApi = pickGameApi;
            _bundlesService = bundlesService;
            _pickGameModelsBuilder = pickGameModelsBuilder;
        }

        public async Task<PickGameBoardInfoModel> GetBoardInfo(long pickGameId, PickGameType type)
        {
            var board = await Exec.AsyncBlock(() => GetBoardInfoInternal(pickGameId, type))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, PickGameBoardInfoModel.Empty))
                .Build();
            _boards[type] = board;
            return board;
        }

        public Task<PickGamePickItemModel> PickItem(long pickGameId, int itemPosition, PickGameType type)
        {
            // The API's answer goes straight to the builder, with no validator call and no
            // caching.
            return Exec.AsyncBlock(async () =>
                    _pickGameModelsBuilder.BuildPickGamePickItemModel(await _pickGameApi.PickItem(pickGameId, itemPosition, type)))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, PickGamePickItemModel.Empty))
                .Build();
        }

        public PickGameBoardInfoModel GetCachedBoardInfo(PickGameType type)
        {
            // A type that was never read gives Empty, the same value as a failed read, so callers
            // cannot tell the two apart.
            return _boards.TryGetValue(type, out var board) ? board : PickGameBoardInfoModel.Empty;
        }

        private async Task<PickGameBoardInfoModel> GetBoardInfoInternal(long pickGameId, PickGameType type)
        {
            var dto = await _pickGameApi.GetPickGameInfo(pickGameId, type);
            // An invalid answer returns Empty before any bundle request is made.
            if (!PickGameDataValidator.ValidateBoardInfoDto(dto))
            {
                return PickGameBoardInfoModel.Empty;
            }
            // The bundles the board pays: its items', its final reward's and its boards' rewards.
            var bundleIds = dto.items.Select(i => i.bundleId)
                .Concat(dto.boards.Select(b => b.finalBundleId))
                .Concat(new[] { dto.finalBundleId })
                .Where(id => !string.IsNullOrEmpty(id))
                .Distinct()
                .ToArray();
            // Example: items "a", "a" and "", boards "b", and a null final id give ["a", "b"].
            // With no ids left, the bundles service is not called, and a null answer from it
            // becomes an empty array, so the builder always gets an array.
            var bundles = bundleIds.Length > 0
                ? await _bundlesService.GetBundlesListWithCache(bundleIds) ?? new BundleModel[0]
                : new BundleModel[0];
            return _pickGameModelsBuilder.BuildPickGameFullInfoModel(dto, bundles, type);
        }
    }
}
