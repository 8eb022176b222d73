/*
 * Defines the trigger type name for accumulation by card source, and a trigger contract that
 * extends ICardsReceivedTrigger with scheduling and reset per trigger type.
 */
using BRITEVEX.SlotoCardsV2.CardsReceived.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Analytics;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Settings;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Analytics;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Trigger
{
	static class CardsReceivedAccumulationTriggerType
	{
		public const string AccumulationByCardSource = "CardsReceivedAccumulationByCardSourceTrigger";
	}

	interface ICardsReceivedAccumulationTrigger: ICardsReceivedTrigger
	{
		/// <summary>
		/// Takes a trigger type, so that each accumulated message trigger type can be scheduled and
		/// reset on its own.
		/// </summary>
		void ScheduleAccumulationTrigger(string triggerType);
		void ResetAccumulationTrigger(string triggerType);
	}
}
