/*
 * Reads the current island's combined model as the active one, the saved one, or whichever the
 * priority rule picks.
 */
using BRITEVEX.Saga.Model;

namespace BRITEVEX.Saga.Storage
{
	public interface ISagaCurrentIslandStorage
	{
		SagaIslandCombinedModel GetCurrentIslandActiveModel();
		SagaIslandCombinedModel GetCurrentIslandSavedModel();
		SagaIslandCombinedModel GetCurrentIslandSavedOrActiveModelByPriority();
	}
}
