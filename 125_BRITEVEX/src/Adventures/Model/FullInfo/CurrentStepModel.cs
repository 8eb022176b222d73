/*
 * Holds the id, status and achievement progress of the step the player is currently on.
 */
using BRITEVEX.Adventures.API.Dto;

namespace BRITEVEX.Adventures.Model.FullInfo
{
	public class CurrentStepModel
	{
		public readonly long Id;
		public readonly AchievementModel[] Achievements;
		public readonly AdventuresStepStatus Status;
		public static readonly CurrentStepModel Empty = new CurrentStepModel();

		public CurrentStepModel(long id, AchievementModel[] achievements, AdventuresStepStatus status)
		{
			Id = id;
			Achievements = achievements;
			Status = status;
		}

		/// <summary>
		/// Backs Empty with Id 0, status InProgress and a shared empty achievements array rather
		/// than null.
		/// </summary>
		private CurrentStepModel()
		{
			Status = AdventuresStepStatus.InProgress;
			Achievements = Core.Utils.Array<AchievementModel>.Empty;
		}
	}
}
