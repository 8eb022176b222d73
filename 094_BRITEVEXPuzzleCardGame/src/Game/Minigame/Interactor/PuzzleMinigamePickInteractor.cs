/*
 * Sends one pick to the play endpoint and turns the response into a PuzzleGamePickResult. The
 * selected item comes from the response, but its reward comes from the combinations already in
 * storage, so stored data must be set before Pick is called. The result is added to storage, and
 * then the picks and purchases counters are replaced with the values from the response info.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor {
    using System.Linq;
    using System.Threading.Tasks;
    using global::BonusGame.Api.Service.V1;
    using ApiCommunication.Network;
    using Common.Model;
    using Core;
    using Core.Utils;
    using Newtonsoft.Json;
    using SF.Common.Utils;
    using Storage;

    public class PuzzleMinigamePickInteractor : IPuzzleMinigamePickInteractor {
        private readonly IPuzzleMinigameStorageMutable _storage;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IBonusGameServiceV1Api _service;
        private readonly BRITEVEX.PuzzleCardGame.API.IPuzzleGameContext _gameContext;
	
        private readonly IPuzzleGameItemBuilder _itemBuilder;

        public PuzzleMinigamePickInteractor(
            IPuzzleMinigameStorageMutable storage,
            IExecutionStrategies executionStrategies,
            IBonusGameServiceV1Api service,
            BRITEVEX.PuzzleCardGame.API.IPuzzleGameContext gameContext,
            IPuzzleGameItemBuilder itemBuilder
        ) {
            _storage = storage;
            _executionStrategies = executionStrategies;
            _service = service;
            _gameContext = gameContext;

            _itemBuilder = itemBuilder;
        }
        
        public async Task<PuzzleGamePickResult> Pick(int pickedItemId) {
            var gameApiState = await Exec.AsyncBlock(
                () => _service.PlayBonusGame(this._gameContext.GameId, pickedItemId, false)
            ).With(
                func => this._executionStrategies.ReturnOnException<NoResponseException, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto>(func, null)
            ).With(
                func => this._executionStrategies.ReturnOnRecoverableException(func, null)
            ).Build();

            // A null fallback result means the pick was not recorded. The method returns null and
            // leaves storage untouched.
            if (gameApiState == null) {
                return null;
            }

            var selectedItem = 
                gameApiState.selectedItems
                .Select(itemDto => this._itemBuilder.Build(itemDto))
                .FirstOrDefault(i => i.Info.Selected)
            ;
            // The reward is looked up by FeatureId in the stored combinations; the response's own
            // combinations are not read here.
            var combination = _storage.Data.Combinations.FirstOrDefault(c => c.FeatureId == selectedItem.Info.FeatureId).Reward;
    
            var result = new PuzzleGamePickResult(selectedItem, combination);

            _storage.AddPickResult(result);

            var info = new { picksLeft = 0, purchasesLeft = 0 };

            // A missing key parses as 0, which would set that counter to 0.
            info = JsonConvert.DeserializeAnonymousType(gameApiState.info.ToString(), info);

            _storage.SetPicksLeft(info.picksLeft);
            _storage.SetPurchasesLeft(info.purchasesLeft);

            return result;
        }
    }
}
