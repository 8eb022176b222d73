/*
 * Maps a won reward SKU to a CollectResult that tells the winning screen how to close. Handle
 * switches on the SKU id. A wild card opens its machine when the games repository knows the id.
 * Wild-card mini games and collections first run the card popup command through the command proxy.
 * Balinko publishes a bus event. Every branch reports success, with Close, OpenMachine or None as
 * the action.
 */
using System.Threading.Tasks;
using EventBus;
using SF.Common.Extensions;
using SF.Common.Model;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API.Games;
using BRITEVEX.History.API;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Models;
using BRITEVEX.SlotoCardsV2.API.WildCard;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Interactor
{
    internal class WOSSkuHandler : IWOSSkuHandler
    {
        private readonly IEventBusService _busService;
        private readonly IGamesProvider _gamesProvider;
        private readonly GenericCommandProxy _commandProxy;

        public WOSSkuHandler(IEventBusService busService, IGamesProvider gamesProvider, GenericCommandProxy commandProxy)
        {
            _busService = busService;
            _gamesProvider = gamesProvider;
            _commandProxy = commandProxy;
        }

        public async Task<CollectResult> Handle(SkuId skuId, RewardSkuData skuDataDto, IViewContext viewContext)
        {
            switch (skuId)
            {
                case SkuId.WildCard:
                    // If the machine id is not in the games repository, the result falls back to a
                    // plain Close, so the caller is never handed an unknown machine to open.
                    if (_gamesProvider.GamesRepository.GetById(skuDataDto.MachineId) != null)
                    {
                        return new CollectResult(true, WOSCloseAction.OpenMachine, skuDataDto.MachineId);
                    }
                    return new CollectResult(true, WOSCloseAction.Close);

                case SkuId.MiniGame:
                case SkuId.Collection:
                    // Only wild-card mini games and collections open the card popup. Every one still
                    // ends with Close, after the popup command finishes.
                    if (skuDataDto.GameType == "wild-card")
                    {
                        var showPopupCommand = new ShowWildCardContext(viewContext, WildCardPlayMode.InsertCards, new[] { skuDataDto.GameId });
                        // Awaiting the command holds this method until the popup command finishes,
                        // and only then does control reach the final Close.
                        await _commandProxy.Execute("BRITEVEX.SlotoCardsV2", "ShowWildCard", showPopupCommand);
                    }
                    break;
                
                case SkuId.Balinko:
                    // The board id is the event payload. The result is returned here rather than
                    // sharing the Close at the end.
                    _busService.Publish("BRITEVEX.WheelOfStarsV2", "BalinkoReceived", skuDataDto.BoardId);
                    return new CollectResult(true, WOSCloseAction.Close);

                case SkuId.RuleBook:
                case SkuId.CustomAppDestination:
                case SkuId.FreeSpins:
                    // These SKUs need no extra step, so they leave the switch and reach the Close
                    // below.
                    break;

                default:
                    // Any SKU not listed returns None rather than Close.
                    return new CollectResult(true, WOSCloseAction.None);
            }
            
            return new CollectResult(true, WOSCloseAction.Close);
        }
    }
}
