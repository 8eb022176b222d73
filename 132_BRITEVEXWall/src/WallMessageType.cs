/*
 * Holds the string identifiers for wall message kinds, with each value equal to its field name.
 * Because they are const, the identifiers can be used as switch case labels.
 */
namespace BRITEVEX.Wall
{
	public class WallMessageType
	{
		public const string UserStatusChanged = "UserStatusChanged";
		public const string UserText = "UserText";
		public const string Bonus = "Bonus";
		public const string ClanJoinRequest = "ClanJoinRequest";
		public const string TradeRequest = "TradeRequest";
		public const string TradeStatusChanged = "TradeStatusChanged";
		public const string Sticker = "Sticker";
		public const string ChallengesEvent = "ChallengesEvent";
		public const string ChallengesBonusEvent = "ChallengesBonusEvent";
		public const string TournamentsEvent = "TournamentsEvent";

		/// <summary>
		/// The three clan entries follow the same rule that the value equals the name.
		/// </summary>
		public const string ClansMascotItem = "ClansMascotItem";
		public const string ClansChallengesProgression = "ClansChallengesProgression";
		public const string ClansMascotItemUpgraded = "ClansMascotItemUpgraded";
    }
}
