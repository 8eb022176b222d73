/*
 * Fetches the client info object for one chase from the dynamic assets service. The key joins a
 * fixed prefix with the chase id, so chase "c1" reads key xhunt_clientinfo_c1 under the fixed
 * asset name.
 */
using SF.Common;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.XHunt.Common.Service.Dto;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.XHunt.Common.Service
{
    public class XHuntClientInfoProvider : IXHuntClientInfoProvider
    {
        private readonly IDynamicAssetsService _assetsService;

        public XHuntClientInfoProvider(IDynamicAssetsService assetsService)
        {
            _assetsService = assetsService;
        }

        public Task<XHuntClientInfoDto> GetClientInfo(string chaseId, CancellationToken cancellationToken)
        {
            var assetKey = "xhunt_clientinfo_" + chaseId;
            var assetName = "xhunt_clientinfo";
            // The fetch goes through the SF.Common Observable helpers. The error handler passed to
            // Catch is empty, so this method logs or handles no failure itself.
            return Observable.FromAsync(() => _assetsService.GetObjectAsset<XHuntClientInfoDto>(assetKey, assetName, cancellationToken))
                .Catch(_ => { }, null, cancellationToken);
        }
    }
}
