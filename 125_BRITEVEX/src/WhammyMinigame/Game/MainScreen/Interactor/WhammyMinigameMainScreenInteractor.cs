/*
 * Main screen logic behind the presenter. GetGameItems loads the preview and remembers any item
 * that is already selected, so that StartGame returns it locally instead of calling the service.
 * Otherwise StartGame and StopGame both call PlayGame with different second arguments. GetGameTime
 * returns the milliseconds elapsed since SetStartTime. LoadDynamicTexts flattens the items' reward
 * SKUs and preloads their texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.WhammyMinigame.Game.Service;
using BRITEVEX.WhammyMinigame.Game.Service.Model;
using BRITEVEX.WhammyMinigame.Game.Service.Storage;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.Interactor
{
    public class WhammyMinigameMainScreenInteractor : IWhammyMinigameMainScreenInteractor
    {
        private readonly IWhammyMinigameService _service;
        private readonly IWhammyMinigameBenefitsAssetsStorage _storage;
        private readonly IWhammyMinigameRewardsTextProvider _textProvider;
        /// <summary>
        /// Set once an already-selected item is found and never reset here, so every later
        /// StartGame reuses _winItem.
        /// </summary>
        private bool _isPlayed;
        private WhammyMinigameItemModel _winItem;
        private long _gameStartTime;

        public string BackgroundUrl => _storage.BackgroundUrl;

        public WhammyMinigameMainScreenInteractor(
            IWhammyMinigameService service,
            IWhammyMinigameBenefitsAssetsStorage storage,
            IWhammyMinigameRewardsTextProvider textProvider)
        {
            _service = service;
            _storage = storage;
            _textProvider = textProvider;
        }

        public async Task<WhammyMinigameItemsModel> GetGameItems(string gameId)
        {
            var model = await _service.GetGamePreview(gameId);
            // If several items are marked selected, only the first one is kept.
            var winItem = model.Items.FirstOrDefault(i => i.IsSelected);
            if (winItem != null)
            {
                _isPlayed = true;
                _winItem = winItem;
            }
            return model;
        }

        public async Task<WhammyMinigamePlayModel> StartGame(string gameId) => _isPlayed
            ? new WhammyMinigamePlayModel(_winItem)
            : await _service.PlayGame(gameId, 0);

        public async Task<WhammyMinigamePlayModel> StopGame(string gameId) => await _service.PlayGame(gameId, 1000);

        public void SetStartTime() => _gameStartTime = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();

        /// <summary>
        /// Before SetStartTime runs, _gameStartTime is 0, so the result is the full Unix time in
        /// milliseconds.
        /// </summary>
        public long GetGameTime() => DateTime.UtcNow.ToUnixTimeTotalMilliseconds() - _gameStartTime;

        public Task LoadDynamicTexts(List<WhammyMinigameItemModel> items, CancellationToken token)
        {
            var skuModels = items.SelectMany(i => i.Rewards.SkuModels).ToArray();
            return _textProvider.Setup(skuModels, token);
        }
    }
}
