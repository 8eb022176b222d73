/*
 * Exposes the data for the triggers bottom panel: the hunt icon image and three flags read from
 * the stored state of the current chase. Each flag looks up the chase state again on every access.
 * Values therefore reflect the storage at read time, and a state must exist for the context's
 * ChaseId.
 */
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Storage;
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Triggers.Interactor
{
    internal class XHuntTriggersBottomInteractor: IXHuntTriggersBottomInteractor
    {
        private readonly IXHuntDynamicAssetProvider _assetProvider;
        private readonly IXHuntStateStorage _storage;
        private readonly IXHuntContext _context;

        public XHuntTriggersBottomInteractor(
            IXHuntDynamicAssetProvider assetProvider,
            IXHuntStateStorage storage,
            IXHuntContext context) 
        {
            _assetProvider = assetProvider;
            _storage = storage;
            _context = context;
        }

        public SpriteFrameSheet HuntIcon => _assetProvider.GetImage("hunt_icon");
        public bool HasPass => _storage.GetChaseState(_context.ChaseId).HasPass;
        public bool ShowTriggerScreen => _storage.GetChaseState(_context.ChaseId).Config.ShowTriggerScreen;
        public bool ShowPaymentScreen => _storage.GetChaseState(_context.ChaseId).Config.ShowPaymentScreen;
    }
}
