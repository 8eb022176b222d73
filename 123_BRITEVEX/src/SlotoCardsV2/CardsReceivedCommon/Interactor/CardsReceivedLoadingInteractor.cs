/*
 * Loads the cards-received assets through the load command and records success in the shared
 * loading-state storage, which IsAssetsLoaded reads back.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Command;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor
{
    internal class CardsReceivedLoadingInteractor : ICardsReceivedLoadingInteractor
    {
        private readonly ILoadCardsReceivedAssetsCommand _loadAssetsCommand;
        private readonly ICardsReceivedLoadingStateStorageMutable _loadingStateStorage;

        public CardsReceivedLoadingInteractor(ILoadCardsReceivedAssetsCommand loadAssetsCommand, ICardsReceivedLoadingStateStorageMutable loadingStateStorage)
        {
            _loadAssetsCommand = loadAssetsCommand;
            _loadingStateStorage = loadingStateStorage;
        }
        
        public bool IsAssetsLoaded => _loadingStateStorage.AssetsLoaded;
        
        public async Task<bool> LoadAssets(CancellationToken stopToken)
        {
            bool isLoaded = await _loadAssetsCommand.Execute(stopToken);

            // Only success is written: a failed load leaves the stored flag unchanged, so a true
            // set by an earlier load stays true.
            if (isLoaded)
                _loadingStateStorage.AssetsLoaded = true;
            
            return isLoaded;
        }
    }
}
