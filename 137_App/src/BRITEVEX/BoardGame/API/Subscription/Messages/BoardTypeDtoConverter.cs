namespace BRITEVEX.BoardGame.API.Subscription.Messages
{
	/// <summary>
	/// Board type names as pushed messages carry them.
	/// </summary>
	public static class BoardTypeDtoConverter
	{
		public const string BoardTypeSnl = "snl";
	}
}
