/*
 * Gives the Ace Machine indicator its two inputs. One is whether the Ace Machine feature is
 * enabled, taken from the feature provider. The other is the spin balance, fetched asynchronously
 * by sending GetAceMachineBalance with the album id through the command proxy. Neither value is
 * cached, so each call reads or requests it again.
 */
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.Segmentation.API;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Interactor
{

    public class AlbumAceIndicationInteractor : IAlbumAceIndicationInteractor
    {
        private readonly ICollectionInfo _collectionInfo;
        private readonly IFeatureProvider _featureProvider;
        private readonly GenericCommandProxy _commandProxy;
        
        public AlbumAceIndicationInteractor(
            ICollectionInfo collectionInfo,
            IFeatureProvider featureProvider,
            GenericCommandProxy commandProxy)
        {
            _collectionInfo = collectionInfo;
            _featureProvider = featureProvider;
            _commandProxy = commandProxy;
        }

        public bool AceMachineEnabled => _featureProvider.IsFeatureIdEnabled(GameFeatureString.AceMachince);

        public Task<int> GetSpinBalance()
        {
            // The album id is read at call time, so the balance asked for always belongs to the
            // album the collection info holds at that moment.
            var albumId = _collectionInfo.AlbumId;
            return _commandProxy.Execute<int, int>("BRITEVEX.AceMachine", "GetAceMachineBalance", albumId);
        }
    }
}
