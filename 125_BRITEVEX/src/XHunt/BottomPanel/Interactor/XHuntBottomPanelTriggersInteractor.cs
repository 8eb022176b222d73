/*
 * Exposes bottom-panel trigger data by reading the chase state stored under the context's chase id
 * on every property access. The values therefore follow later changes to the storage.
 * OpenTriggersOnInit is true only when the context asked to open triggers and the chase config
 * allows the trigger screen.
 */
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Storage;
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.BottomPanel.Interactor
{
    internal class XHuntBottomPanelTriggersInteractor : IXHuntBottomPanelTriggersInteractor
    {
        /// <summary>
        /// The icon is looked up by a fixed asset key on each access, not cached.
        /// </summary>
        public SpriteFrameSheet TriggerButtonIcon =>
            _assetProvider.GetImage("dynamic_btn_bg2");

        public bool HasPass => _storage.GetChaseState(_huntContext.ChaseId).HasPass;

        /// <summary>
        /// Example: OpenTarget is Triggers but ShowTriggerScreen is false, so the result is false
        /// and triggers stay closed at init.
        /// </summary>
        public bool OpenTriggersOnInit =>
            _huntContext.OpenTarget == XHuntOpenTarget.Triggers && ShowTriggerScreen;

        /// <summary>
        /// This and ShowPaymentScreen read the chase config, while HasPass reads the chase state
        /// itself.
        /// </summary>
        public bool ShowTriggerScreen => _storage.GetChaseState(_huntContext.ChaseId).Config.ShowTriggerScreen;

        public bool ShowPaymentScreen => _storage.GetChaseState(_huntContext.ChaseId).Config.ShowPaymentScreen;

        public XHuntBottomPanelTriggersInteractor(
            IXHuntDynamicAssetProvider assetProvider,
            IXHuntStateStorage storage,
            IXHuntContext huntContext)
        {
            _assetProvider = assetProvider;
            _storage = storage;
            _huntContext = huntContext;
        }

        private readonly IXHuntDynamicAssetProvider _assetProvider;
        private readonly IXHuntStateStorage _storage;
        private readonly IXHuntContext _huntContext;
    }
}
