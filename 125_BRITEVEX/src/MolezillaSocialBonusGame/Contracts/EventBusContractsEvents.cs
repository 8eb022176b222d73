/*
 * Internal event name constant for the social bonus finish notification.
 */
namespace BRITEVEX.MolezillaSocialBonusGame.Contracts
{
	static class EventBusContractsEvents
	{
		public const string SocialBonusFinishNotification = "SocialBonusFinish";
	}
}
