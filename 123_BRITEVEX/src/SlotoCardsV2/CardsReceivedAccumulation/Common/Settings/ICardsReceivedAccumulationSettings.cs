/*
 * Accumulation settings: per-message trigger configs, a trigger time given as a double and a cards
 * limit given as an int.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Settings
{
	interface ICardsReceivedAccumulationSettings
	{
		AccumulationTriggerConfig[] MessageTriggerConfigs { get; }
		double AccumulationTriggerTime { get; }

		int CardsLimit { get; }
	}
}
