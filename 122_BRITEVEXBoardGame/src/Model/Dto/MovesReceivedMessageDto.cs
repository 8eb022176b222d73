namespace BRITEVEX.BoardGame.Model.Dto
{
	public class MovesReceivedMessageDto
	{
		/// <summary>
		///  The value of the moves left in engine after updaing state.
		/// </summary>
		public int tokens;
		/// <summary>
		///  The value of maximum allowed moves.
		/// </summary>
		public int maxTokens;

		/// <summary>
		/// this is the Timestamp when the engine send us the update. (in UTC!)
		/// </summary>
		public long timestamp;
		/// <summary>
		/// Fields that identify what triggered the moves update.
		/// </summary>
		public string source;
		public string sourceId;
		public string type;
	}
}
