/*
 * Internal event bus topic name for the social bonus.
 */
namespace BRITEVEX.MolezillaSocialBonusGame.Contracts
{
	static class EventBusContractsTopics
	{
		public const string SMSocialBonusTopic = "BRITEVEX.SocialBonus";
	}
}
