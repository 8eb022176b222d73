/*
 * Sets AssetsAvailable once the remote assets tagged external_tooltips can be used. If the assets
 * handler already has them during initialize, the flag is set at once. Otherwise it is set when
 * the tag handler reports the tag, and that subscription is cancelled through DisposeToken.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    public class HmbResourceComponent : SlotComponentBase
    {
        #region fields

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IRemoteAssetsTagHandler _assetsTagHandler;

        #endregion

        #region properties

        /// <summary>
        /// Starts false and only ever becomes true; nothing here resets it.
        /// </summary>
        public bool AssetsAvailable { get; private set; }

        #endregion

        #region constructors

        public HmbResourceComponent(IRemoteAssetsHandler assetsHandler, IRemoteAssetsTagHandler assetsTagHandler)
        {
            _assetsHandler = assetsHandler;
            _assetsTagHandler = assetsTagHandler;
        }

        #endregion

        #region methods

        protected override void OnInitialize()
        {
            Run();
        }

        private void Run()
        {
            // Returning here keeps the component from also subscribing to the tag when the assets
            // are already present.
            if (_assetsHandler.IsAssetsAvailable("external_tooltips"))
            {
                    OnAssetsDownloaded();
                    return;
            }

            _assetsTagHandler.WithTag("external_tooltips")
                .SubscribeWithCancellation(OnAssetsDownloaded, DisposeToken);
        }

        protected override void OnDispose()
        {
        }

        private void OnAssetsDownloaded()
        {
            AssetsAvailable = true;
        }

        #endregion
    }
}
