// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Api.ApiExtensions is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Api
{
    public static partial class ApiExtensions
    {
        public static dynamic WaitWithOverlay(this global::BRITEVEX.RemoteResourcesExtensions.Assets.IRemoteAssetsHandler self, string arg0, global::System.Threading.CancellationToken stopToken, global::SF.Common.View.ViewContext viewContext, global::SF.Common.View.IOverlayFactory overlayFactory) => default;
    }
}
