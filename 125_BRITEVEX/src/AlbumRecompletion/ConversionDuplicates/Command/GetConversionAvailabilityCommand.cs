/*
 * Resolves whether duplicate conversion is available for an album and how much time remains, and
 * returns the answer as a ConversionAvailabilityInfo. A negative AlbumId in the context means no
 * album was chosen. In that case the current album id is fetched from the SlotoCardsV2 module
 * through GenericCommandProxy before IConversionDuplicatesService is queried.
 */
using Linq.Extras;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.API.AlbumInfo;
using BRITEVEX.SlotoCardsV2.API.Model;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command
{
    internal class GetConversionAvailabilityCommand : IGetConversionAvailabilityCommand
    {
        private readonly IConversionDuplicatesService _service;
        private readonly GenericCommandProxy _commandProxy;

        public GetConversionAvailabilityCommand(
            IConversionDuplicatesService service,
            GenericCommandProxy commandProxy)
        {
            _service = service;
            _commandProxy = commandProxy;
        }

        public async Task<ConversionAvailabilityInfo> Execute(GetConversionDuplicatesInfoContext context)
        {
            int albumId = context.AlbumId;
            // Any negative id, for example -1, triggers the lookup. Zero and positive ids go to
            // the service unchanged.
            if (albumId < 0)
            {
                albumId = await GetCurrentOrPendingAlbumId();
            }
            var serviceResult = await _service.GetConversionAvailabilityInfo(albumId);
            // The service's remaining milliseconds are converted to a float, and its Available
            // flag is copied over as is.
            return new ConversionAvailabilityInfo(serviceResult.Available,
                Convert.ToSingle(serviceResult.RemainingMillis));
        }

        private async Task<int> GetCurrentOrPendingAlbumId()
        {
            // The proxy result is cast to CurrentAlbumInfo, so a result of any other type throws
            // an InvalidCastException here.
            var statusInfo = (CurrentAlbumInfo)await _commandProxy.Execute(
                "BRITEVEX.SlotoCardsV2",
                "GetAlbumsStatuses",
                new GetAlbumInfoContext(false));
            return statusInfo.CurrentAlbumId;
        }
    }
}
