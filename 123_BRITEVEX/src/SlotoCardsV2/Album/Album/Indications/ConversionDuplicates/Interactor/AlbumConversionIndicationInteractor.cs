/*
 * Answers the conversion indication's questions for the current album and fetches conversion
 * availability through a remote command. The answer is cached in the shared mutable storage.
 * UpdateConversionInfo fetches only when the storage holds nothing, and ResetInfo clears it so the
 * next update fetches again.
 */
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Storage;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Interactor
{
    internal class AlbumConversionIndicationInteractor : IAlbumConversionIndicationInteractor
    {
        private readonly GenericCommandProxy _commandProxy;
        private readonly ICollectionInfo _collectionInfo;
        private readonly IConversionInfoStorageMutable _storage;

        public AlbumConversionIndicationInteractor(
            GenericCommandProxy commandProxy,
            ICollectionInfo collectionInfo,
            IConversionInfoStorageMutable storage)
        {
            _commandProxy = commandProxy;
            _collectionInfo = collectionInfo;
            _storage = storage;
        }

        public int CurrentAlbumId => _collectionInfo.AlbumId;

        /// <summary>
        /// Both the cached flag and the iteration check must hold; with no cached info this is
        /// false.
        /// </summary>
        public bool ConversionAvailable => (_storage.Info?.ConversionAvailable ?? false) && IsValidIteration;

        /// <summary>
        /// True only when viewing the newest reached iteration: MaxReachedIteration 3 with
        /// IterationId 2 passes, while IterationId 1 fails.
        /// </summary>
        public bool IsValidIteration => _collectionInfo.MaxReachedIteration == _collectionInfo.IterationId + 1;

        public async Task<ConversionAvailabilityInfo> UpdateConversionInfo()
        {
            if (_storage.Info == null)
            {
                var ctx = new GetConversionDuplicatesInfoContext(_collectionInfo.AlbumId);
                // The as cast leaves response null when the command returns another type. A null
                // result is stored as is, so the next call fetches again.
                var response = await _commandProxy
                    .Execute("BRITEVEX.AlbumRecompletion", "GetConversionDuplicatesInfo", ctx) as ConversionAvailabilityInfo;
                _storage.SetInfo(response);
            }

            return _storage.Info;
        }

        public void ResetInfo()
        {
            _storage.SetInfo(null);
        }
    }
}
