/*
 * Event-bus adapter bound to ShowCardsDuplicatesForGift. It forwards the send-gift context to the
 * duplicates command and stores the returned card id array as Result. For a missing or dead view
 * context, that array is empty.
 */
using System;
using System.Threading.Tasks;
using EventBus.Extensions.Commands;
using Monosyne.Utils;
using BRITEVEX.Contracts.Gifts.SendGift;
using EventBus;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Bootstrap;
using BRITEVEX.SlotoCardsV2.API.SendGift;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
	internal class ShowCardsGiftDuplicatesEventBusCommand : EventBusCommand<ISendCardGiftContext>
	{
		private readonly IShowCardsGiftDuplicatesCommand _showSendGiftCommand;

		public ShowCardsGiftDuplicatesEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
			IShowCardsGiftDuplicatesCommand showSendGiftCommand) : base(responseWithTopic, busService)
		{
			_showSendGiftCommand = showSendGiftCommand;
		}

		protected override async Task ProcessCommand(ISendCardGiftContext context)
		{
			var result = await _showSendGiftCommand.Execute(context);
			Result = result;
		}
	}
}
