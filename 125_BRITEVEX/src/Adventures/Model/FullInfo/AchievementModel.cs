/*
 * Holds one goal of the current step: its rule id, text, target and progress. Only CurrentValue
 * can change after construction.
 */
namespace BRITEVEX.Adventures.Model.FullInfo
{
	public class AchievementModel
	{
		public readonly long RuleId;
		public readonly string Description;
		public readonly double TargetValue;
		public double CurrentValue { get; set; }

		public AchievementModel(long ruleId, string description, double targetValue, double currentValue)
		{
			RuleId = ruleId;
			Description = description;
			TargetValue = targetValue;
			CurrentValue = currentValue;
		}
	}
}
