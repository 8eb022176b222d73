/*
 * Event bus command that ignores its parameter and returns the store-gift command's task, so the
 * bus command finishes only after the gift wait and the storing are done.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Command
{
    internal class ShowCardsGiftEventBusCommand : EventBusCommand<object>
    {
        private readonly IStoreCardsGiftCommand _internalCommand;
        public ShowCardsGiftEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IStoreCardsGiftCommand command) : base(responseWithTopic, busService)
        {
            _internalCommand = command;
        }

        protected override Task ProcessCommand(object param)
        {
            return _internalCommand.Execute();
        }
    }
}
