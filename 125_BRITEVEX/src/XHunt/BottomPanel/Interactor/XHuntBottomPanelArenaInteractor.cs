/*
 * Supplies the arena button's background image to the bottom panel. Each time the property is
 * read, it asks the injected dynamic asset provider for a fixed image key.
 */
using Monosyne.Sprite;
using BRITEVEX.XHunt.Common.Interactor;

namespace BRITEVEX.XHunt.BottomPanel.Interactor
{
    internal class XHuntBottomPanelArenaInteractor : IXHuntBottomPanelArenaInteractor
    {
        private readonly IXHuntDynamicAssetProvider _assetProvider;

        public XHuntBottomPanelArenaInteractor(IXHuntDynamicAssetProvider assetProvider)
        {
            _assetProvider = assetProvider;
        }

        #region IXHuntBottomPanelArenaInteractor

        public SpriteFrameSheet ArenaButtonIcon => _assetProvider.GetImage("dynamic_btn_bg2");

        #endregion
    }
}
