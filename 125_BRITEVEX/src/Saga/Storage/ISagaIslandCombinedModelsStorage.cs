/*
 * Adds a per-island store to the current-island reads: save a combined model by island id, test
 * whether one is stored, and fetch it.
 */
using BRITEVEX.Saga.Model;

namespace BRITEVEX.Saga.Storage
{
	public interface ISagaIslandCombinedModelsStorage : ISagaCurrentIslandStorage
	{
		void SaveIslandCombinedModel(string islandId, SagaIslandCombinedModel model);
		bool IsIslandStored(string islandId);
		SagaIslandCombinedModel GetSagaIslandCombinedModel(string islandId);
	}
}
