// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.KingGoldGiftPopupsComponent is used here but not held by this program.
// Machines 297 and 385 put it in the gift popups' place, so it is of that kind (internal as its base is).

namespace BRITEVEX.Machines.Slots.Components
{
    internal partial class KingGoldGiftPopupsComponent : global::BRITEVEX.Machines.Slots.Components.PopupsComponents.GiftPopupsComponent
    {
        public KingGoldGiftPopupsComponent(global::SF.Common.View.UIFactory uiFactory, global::SF.Common.View.IOverlayFactory loadingOverlayFactory, global::BRITEVEX.RemoteResourcesExtensions.Assets.IRemoteAssetsHandler assetsHandler, global::BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artMainEngine = null)
            : base(uiFactory, loadingOverlayFactory, assetsHandler, artMainEngine) { }
    }
}
