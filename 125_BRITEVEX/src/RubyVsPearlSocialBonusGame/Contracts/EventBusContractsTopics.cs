/*
 * Topic name constant for the social bonus game's event bus messages.
 */
namespace BRITEVEX.RubyVsPearlSocialBonusGame.Contracts
{
	internal static class EventBusContractsTopics
	{
		public const string SMSocialBonusTopic = "BRITEVEX.SocialBonus";
	}
}
