using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.FtueReferralReward.Bootstrap.Commands
{
	public class FtueReferralRewardCommandsBinder : GenericCommandBinder
	{
		public FtueReferralRewardCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.FtueReferralReward")
		{
			// Routes "ShareReferralInvitationLink" under the "BRITEVEX.FtueReferralReward" prefix
			// to the share command.
			Bind("ShareReferralInvitationLink").To<ShareReferralInvitationLinkEventBusCommand>().Build();
		}
	}
}
