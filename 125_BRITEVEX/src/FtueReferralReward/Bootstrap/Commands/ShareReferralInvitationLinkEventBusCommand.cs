/*
 * Handles the event bus command that shares a referral invitation link. ProcessCommand returns at
 * once when the ReferralInvite feature is off. Otherwise it runs the invite command against the
 * context's view and awaits it. The call goes through a Catch wrapper whose error handler does
 * nothing and whose fallback is Unit.Nothing. DoSharing logs before and after the invite.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.FtueReferralReward.API;
using BRITEVEX.FtueReferralReward.Sharing;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Social.Communication;
using XLog;

namespace BRITEVEX.FtueReferralReward.Bootstrap.Commands
{
	public class ShareReferralInvitationLinkEventBusCommand : EventBusCommand<IFtueReferralRewardContext>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("ShareReferralInvitationLinkEventBusCommand");

		private readonly IFeatureProvider _featureProvider;
		private readonly IInviteReferralUserCommand _sharingCommand;

		public ShareReferralInvitationLinkEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IFeatureProvider featureProvider, IInviteReferralUserCommand sharingCommand)
			: base(responseWithTopic, busService)
		{
			_featureProvider = featureProvider;
			_sharingCommand = sharingCommand;
		}

		protected override async Task ProcessCommand(IFtueReferralRewardContext inviteContext)
		{
			if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.ReferralInvite))
			{
				return;
			}

			// CancellationToken.None is passed, so nothing here can cut the sharing short once it
			// starts.
			await SF.Common.TaskExtensions.Catch(Observable.FromAsync(() => DoSharing(inviteContext.ViewContext)), _ => { }, Unit.Nothing, CancellationToken.None, null);
		}

		private async Task<Unit> DoSharing(IViewContext viewContext)
		{
			Log.Info("InviteReferralUserCommand::Executing");

			// The command's result is only logged; the bus command yields Unit.Nothing either way.
			var result = await _sharingCommand.Execute(viewContext);

			Log.Info($"InviteReferralUserCommand::Executed with {result} result");

			return Unit.Nothing;
		}
	}
}
