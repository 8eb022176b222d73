/*
 * Loads everything the cards-received screens need in one parallel batch: four remote asset
 * bundles, the received-card texts and the root dynamic font. Execute starts all six loads, waits
 * for them together and reports success only when each one returned true.
 * CardsReceivedLoadingInteractor consumes that result and records the loaded state.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Service;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Command
{
    public class LoadCardsReceivedAssetsCommand : ILoadCardsReceivedAssetsCommand
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("LoadCardsReceivedAssetsCommand");

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ICardsReceivedTextsProvider _receivedTextsProvider;
        private readonly IDynamicFontBuilder _fontBuilder;

        public LoadCardsReceivedAssetsCommand(IRemoteAssetsHandler assetsHandler,
            ICardsReceivedTextsProvider receivedTextsProvider, IDynamicFontBuilder fontBuilder)
        {
            _assetsHandler = assetsHandler;
            _receivedTextsProvider = receivedTextsProvider;
            _fontBuilder = fontBuilder;
        }

        public async Task<bool> Execute(CancellationToken stopToken)
        {
            // All six tasks are created before any await, so they run concurrently; the texts
            // provider's LoadAssets takes no stop token, so cancellation does not reach that load.
            Task<bool>[] loadingTasks =
            {
                _assetsHandler.RequestAndWait("collectibles_popups", stopToken),
                _assetsHandler.RequestAndWait("slotocards_received", stopToken),
                _assetsHandler.RequestAndWait("slotocardsv2_cardsreceived", stopToken),
                _assetsHandler.RequestAndWait("slotocardsv2_card", stopToken),
                _receivedTextsProvider.LoadAssets(),
                _fontBuilder.Load(DynamicFontType.Root, stopToken)
            };
            
            await Task.WhenAll(loadingTasks);

            // Result does not block here because WhenAll has already finished; a single false,
            // such as five true and one false, makes the whole load false, and if any task throws,
            // WhenAll rethrows before this line.
            return loadingTasks.All(task => task.Result);
        }
    }
}
