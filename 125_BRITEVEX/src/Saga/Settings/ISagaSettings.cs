/*
 * Saga settings: flags for the islands-only flow and the timer, and two tooltip-shown flags, each
 * paired with a Make...Shown method.
 */
namespace BRITEVEX.Saga.Settings
{
	public interface ISagaSettings
	{
		bool IsOnlyIslandsFlow { get; }
		bool IsTimerVisible { get; }
		bool SagaStreakShowPrizesTooltipShown { get; }
		bool SagaStreakShowNextPrizeTooltipShown { get; }
		void MakeShowPrizesTooltipShown();
		void MakeShowNextPrizeTooltipShown();
	}
}
