/*
 * Gives the bottom panel buy presenter the activate button's two images and the current chase's
 * pass and screen flags. Images come from the dynamic asset provider by fixed keys. Each flag is
 * read on every access from the stored chase state for the context's chase id, so it reflects
 * whatever the storage holds at that moment.
 */
using Monosyne.Sprite;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Storage;

namespace BRITEVEX.XHunt.BottomPanel.Interactor
{
    internal class XHuntBottomPanelBuyInteractor : IXHuntBottomPanelBuyInteractor
    {
        private readonly IXHuntDynamicAssetProvider _assetProvider;
        private readonly IXHuntStateStorage _storage;
        private readonly IXHuntContext _context;

        public XHuntBottomPanelBuyInteractor(IXHuntDynamicAssetProvider assetProvider, 
            IXHuntStateStorage storage,
            IXHuntContext context)
        {
            _assetProvider = assetProvider;
            _storage = storage;
            _context = context;
        }

        #region IXHuntBottomPanelBuyInteractor

        public SpriteFrameSheet ActivateButtonIcon => _assetProvider.GetImage("dynamic_btn_bg1");

        public SpriteFrameSheet ActivateButtonTextIcon => _assetProvider.GetImage("dynamic_btn_bg1_txt");

        public bool HasPass => _storage.GetChaseState(_context.ChaseId).HasPass;

        public bool ShowTriggerScreen => _storage.GetChaseState(_context.ChaseId).Config.ShowTriggerScreen;

        public bool ShowPaymentScreen => _storage.GetChaseState(_context.ChaseId).Config.ShowPaymentScreen;

        /// <summary>
        /// True only when the panel was opened with the payment target, the user has no pass and
        /// the chase config allows the payment screen.
        /// </summary>
        public bool OpenPaymentOnInit =>
            _context.OpenTarget == XHuntOpenTarget.Payment &&
            !HasPass && ShowPaymentScreen;

        #endregion
    }
}
