/*
 * Logging hooks for the daily treat flow. Reward impressions, reward operations and calendar
 * impressions each get a success and failure pair. There are also user-action and cycle-completed
 * events.
 */
namespace BRITEVEX.MyDailyTreat.Analytics
{
	public interface IMyDailyTreatAnalytics
	{
		void LogCollectRewardImpressionSuccessEvent();
		void LogCollectRewardImpressionFailedEvent();

		void LogCollectRewardUserActionEvent();

		void LogCollectRewardOperationSuccessEvent();
		void LogCollectRewardOperationFailedEvent();

		void LogCalendarImpressionSuccessEvent();
		void LogCalendarImpressionFailedEvent();

		void LogCycleCompletedEvent();
	}
}
