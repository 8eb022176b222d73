namespace BRITEVEX.MoulinRougeBonus.BonusGameContainer.Models
{
	/// <summary>
	/// Moulin Rouge popup round.
	/// </summary>
	public class MoulinRougeBonusRoundStep
	{
		/// <summary>
		/// Feature set id.
		/// </summary>
		public int SetId;

		/// <summary>
		/// Set progress.
		/// </summary>
		public int SetProgress;

		/// <summary>
		/// Current set multiplier.
		/// </summary>
		public int Multiplier;

		/// <summary>
		/// Moulin Rouge popup round constructor.
		/// </summary>
		/// <param name="id">Set id.</param>
		/// <param name="progress">Set progress.</param>
		/// <param name="multiplier">Set multiplier.</param>
		public MoulinRougeBonusRoundStep(int id, int progress, int multiplier)
		{
			// The progress is the set's count after this hit, and the multiplier is the one that
			// applies at that progress.
			SetId = id;
			SetProgress = progress;
			Multiplier = multiplier;
		}
	}
}
