namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The player on the active board: moves left, their cap, position and shield.
	/// </summary>
	public class UserState
	{
		public int MovesCount { get; set; }
		public int MaxTokens { get; set; }
		public int BoardPosition { get; set; }
		public bool Shield { get; set; }
		public bool OfferShield { get; set; }

		public UserState(int tokens, int maxTokens, int position, bool shield, bool offerShield)
		{
			MovesCount = tokens;
			MaxTokens = maxTokens;
			BoardPosition = position;
			Shield = shield;
			OfferShield = offerShield;
		}
	}
}
