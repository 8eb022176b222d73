/*
 * Adapts the gift limit check to the event bus, bound to CheckGiftCardLimit. The object parameter
 * is ignored, and the awaited boolean becomes the command's Result.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    internal class CheckGiftCardLimitEventBusCommand: EventBusCommand<object>
    {
        private readonly ICheckGiftCardLimitCommand _internalCommand;
        
        public CheckGiftCardLimitEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            ICheckGiftCardLimitCommand command)
            : base(responseWithTopic, busService)
        {
            _internalCommand = command;
        }

        protected override async Task ProcessCommand(object param)
        {
            var result = await _internalCommand.Execute();
            Result = result;
        }
    }
}
