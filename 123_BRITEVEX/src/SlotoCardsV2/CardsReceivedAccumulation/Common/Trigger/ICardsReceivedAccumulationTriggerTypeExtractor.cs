/*
 * Builds a composite trigger type from a base type and an original type, and extracts a type back
 * out of a composite. The NotNull marks require the original and composite strings and promise a
 * non-null result.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Trigger
{
	using JetBrains.Annotations;

	interface ICardsReceivedAccumulationTriggerTypeExtractor
	{
		string BuildCompositeTriggerType(string baseTriggerType, [NotNull] string originalTriggerTypee);

		[NotNull]
		string ExtractTriggerType(string baseTriggerType, [NotNull] string compositeTriggerType);
	}
}
