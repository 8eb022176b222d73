/*
 * Answers an event bus request with the list of SKU ids and their image URLs. It takes the
 * provider's key/value collection, and each pair becomes one SkuToUrlDto, with the key cast to
 * long. A null collection is logged and turned into an empty array instead of failing.
 */
using System;
using System.Threading.Tasks;
using EventBus.Events.Data;
using SF.Common.Model;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.EventBusExtensions.RequestCommands;
using XLog;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class GetClansSkuImagesEventBusCommand : IEventBusRequestCommand<UnitSerializable, ClanSkuImagesDto>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GetClansSkuImagesEventBusCommand");

        private readonly IClanSkuImagesUrlProvider _imagesUrlProvider;

        public GetClansSkuImagesEventBusCommand(IClanSkuImagesUrlProvider imagesUrlProvider)
        {
            _imagesUrlProvider = imagesUrlProvider;
        }

        public async Task<ClanSkuImagesDto> Execute(UnitSerializable arg, System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            var clanSkuImages = await _imagesUrlProvider.ProvideUrls();

            // Callers always receive a non-null SkuImagesList.
            if (clanSkuImages == null)
            {
                Log.Error("Sku images dictionary from provider == null. Returning empty list");
                return new ClanSkuImagesDto {SkuImagesList = Array.Empty<SkuToUrlDto>()};
            }

            var skuList = new System.Collections.Generic.List<SkuToUrlDto>(clanSkuImages.Count);

            // Entries come out in the collection's own enumeration order; no sorting is applied.
            foreach (var kvp in clanSkuImages)
            {
                // The key is converted with an explicit cast to long to fit the DTO's SkuId.
                skuList.Add(new SkuToUrlDto {SkuId = (long) kvp.Key, LogoUrl = kvp.Value});
            }

            return new ClanSkuImagesDto {SkuImagesList = skuList.ToArray()};
        }
    }
}
