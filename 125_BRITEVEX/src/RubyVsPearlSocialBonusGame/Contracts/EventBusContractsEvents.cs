namespace BRITEVEX.RubyVsPearlSocialBonusGame.Contracts
{
	internal static class EventBusContractsEvents
	{
		/// <summary>
		/// Published on the BRITEVEX.SocialBonus topic when the social bonus game ends.
		/// </summary>
		public const string SocialBonusFinishNotification = "SocialBonusFinish";
	}
}
