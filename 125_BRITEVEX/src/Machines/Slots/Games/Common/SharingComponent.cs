/*
 * Handles slot share events by filling the sharing payload with game and player data and sending
 * it as a remote command. HandleEvent claims every SlotShareEvent and passes other events to the
 * base class. Share then runs asynchronously and completes the event's ShareTask with the
 * command's result. Sharings that carry a gift coupon go to the "ShareGiftCoupon" command, and all
 * others go to "Share".
 */
using System;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Machines.Slots.Components;
using Core.Controllers.Infra.Events;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class SharingComponent : SlotComponentBase
	{
		private readonly GenericCommandProxy _commandProxy;
		private readonly ISocialNetworkProfileProvider _socialNetworkProfileProvider;
		private readonly IGamesProvider _gamesProvider;

		public SharingComponent(GenericCommandProxy commandProxy, ISocialNetworkProfileProvider socialNetworkProfileProvider, IGamesProvider gamesProvider)
		{
			_commandProxy = commandProxy;
			_socialNetworkProfileProvider = socialNetworkProfileProvider;
			_gamesProvider = gamesProvider;
		}

		protected override bool HandleEvent(IEvent e)
		{
			var shareEvent = e as SlotShareEvent;
			if (shareEvent != null)
			{
				Share(shareEvent);
				return true;
			}
			return base.HandleEvent(e);
		}

		/// <summary>
		/// Fills only the optional interfaces the sharing implements. The game name and game id
		/// both come from the repository entry for this component's GameId, and the user name comes
		/// from the social profile's first name.
		/// </summary>
		private void FulfillSharingWithData(ISharing sharing)
		{
			var withGameName = sharing as ISharingWithGameName;
			if (withGameName != null)
			{
				var game = _gamesProvider.GamesRepository.GetById(GameId);
				withGameName.GameName = game.Name;
			}

			var withGameId = sharing as ISharingWithGameId;
			if (withGameId != null)
			{
				var game = _gamesProvider.GamesRepository.GetById(GameId);
				withGameId.GameId = game.GameId;
			}

			var withUserName = sharing as ISharingWithUserName;
			if (withUserName != null)
			{
				string firstName = _socialNetworkProfileProvider.FirstName;
				withUserName.UserName = firstName;
			}
		}

		/// <summary>
		/// This is async void, so a failure of the share, or a command result that is not a
		/// ShareResult, is set on ShareTask for the awaiting caller.
		/// </summary>
		private async void Share(SlotShareEvent sharingEvent)
		{
			try
			{
				ISharing sharing = sharingEvent.Sharing;
				// Runs inside the try, so a failure while looking up game or profile data also
				// reaches ShareTask as an exception.
				FulfillSharingWithData(sharing);
				var couponSharing = sharing as ISharingWithGiftCoupon;
				if (couponSharing != null)
				{
					// Both commands receive the view context, the stop token and the SPIN
					// registration reminder trigger.
					var result = await _commandProxy.Execute("BRITEVEX.Sharing", "ShareGiftCoupon",
						new ShareGiftCouponParams(couponSharing, ViewContext, StopToken, RegistrationReminderTriggers.SPIN));
					sharingEvent.ShareTask.SetResult((ShareResult)result);
				}
				else
				{
					var result = await _commandProxy.Execute("BRITEVEX.Sharing", "Share",
						new ShareParams(sharing, ViewContext, StopToken, RegistrationReminderTriggers.SPIN));
					sharingEvent.ShareTask.SetResult((ShareResult)result);
				}
			}
			catch (Exception exception)
			{
				sharingEvent.ShareTask.SetException(exception);
			}
		}
	}
}
