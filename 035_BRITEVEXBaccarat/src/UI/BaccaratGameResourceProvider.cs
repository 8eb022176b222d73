/*
 * Creates the baccarat views and popups through the UI factory, passing the numeric resource id as
 * the path-builder argument for each scene-based view. Game and info views are built only after
 * the assets handler's Wait for the stored tag resolves true, and come back null otherwise. Rules,
 * popups and cards are created without waiting. RequestAssets asks the same handler for that tag's
 * resources, so the tag and id fixed in the constructor tie every call to one asset set.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Baccarat.UI.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Baccarat.UI
{
    public class BaccaratGameResourceProvider : IBaccaratGameResourceProvider
    {
        /// <summary>
        /// Filled with the resource id and the card suit string: id 3 and suit "hearts" give
        /// "BaccaratModule/BaccaratService_3/hearts.object".
        /// </summary>
        private const string CardResourcePathPattern = "BaccaratModule/BaccaratService_{0}/{1}.object";

        public BaccaratGameResourceProvider(IRemoteAssetsHandler assetsHandler, IUIFactory uiFactory, string tag, int resourceId)
        {
            _assetsHandler = assetsHandler;
            _uiFactory = uiFactory;
            _tag = tag;
            _resourceId = resourceId;
        }

        /// <summary>
        /// Creates the baccarat card asynchronously.
        /// </summary>
        public Task<BaccaratCardView> CreateBaccaratCard(string cardSuit)
        {
            return _uiFactory.CreateAndInitializeAsync<BaccaratCardView>(CreateCardResourcePath(_resourceId, cardSuit));
        }

        /// <summary>
        /// Creates the baccarat game view asynchronously.
        /// </summary>
        public async Task<BaccaratGameView> CreateBaccaratGame()
        {
            // A false Wait yields null instead of a view, so callers must check the result.
            return await _assetsHandler.Wait(_tag) ?
                await _uiFactory.CreateAsync<BaccaratGameView, SceneResourcePathPatternAttribute>(resourcePathBuilderArguments: _resourceId) : 
                null;
        }

        public async Task<BaccaratInfoView> CreateBaccaratInfo()
        {
            return await _assetsHandler.Wait(_tag) ?
                await _uiFactory.CreateAsync<BaccaratInfoView, SceneResourcePathPatternAttribute>(resourcePathBuilderArguments: _resourceId) :
                null;
        }

        public Task<BaccaratRulesView> CreateBaccaratRules()
        {
            return _uiFactory.CreateAsync<BaccaratRulesView, SceneResourcePathPatternAttribute>(resourcePathBuilderArguments: _resourceId);
        }

        public void RequestAssets()
        {
            _assetsHandler.RequestResources(_tag);
        }

        public async Task<PopupV3<Unit>> CreateWinPopup(double winAmount)
        {
            var view = await _uiFactory.CreateAsync<BaccaratWinPopup, SceneResourcePathPatternAttribute>(resourcePathBuilderArguments: _resourceId);
            // The win amount is applied after the popup is created, and whatever WithWinAmount
            // returns is the result.
            return view.WithWinAmount(winAmount);
        }

        public async Task<PopupV3<Unit>> CreateLosePopup()
        {
            return await _uiFactory.CreateAsync<BaccaratLosePopup, SceneResourcePathPatternAttribute>(resourcePathBuilderArguments: _resourceId);
        }

        private string CreateCardResourcePath(int resourceId, string sceneId)
        {
            return string.Format(CardResourcePathPattern, resourceId, sceneId);
        }

        #region State

        private readonly IUIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly string _tag;
        private readonly int _resourceId;

        #endregion
    }
}
