/*
 * In-memory cache of combined island models by island id, holding for each island the current
 * model and the model it replaced. Saving a new model first copies the current one into the
 * previous map, so the previous model lags one save behind. The current-island getters take the
 * island id from the shared user state storage. The by-priority getter prefers the previous model
 * whenever one exists for that island.
 */
using System.Collections.Generic;
using BRITEVEX.Saga.Model;

namespace BRITEVEX.Saga.Storage
{
    public class SagaIslandCombinedModelsStorage : ISagaIslandCombinedModelsStorage, ISagaCurrentIslandStorage
    {
        private readonly SagaUserStateStorage _userStateStorage;
        /// <summary>
        /// Current model per island.
        /// </summary>
        private readonly Dictionary<string, SagaIslandCombinedModel> _islandModels = new Dictionary<string, SagaIslandCombinedModel>();
        /// <summary>
        /// Model replaced by the last save, per island. It only gets an entry once an island has
        /// been saved at least twice, or when SaveIslandPreviousModel is called directly.
        /// </summary>
        private readonly Dictionary<string, SagaIslandCombinedModel> _islandPreviousModels = new Dictionary<string, SagaIslandCombinedModel>();
        
        public SagaIslandCombinedModelsStorage(SagaUserStateStorage userStateStorage)
        {
            _userStateStorage = userStateStorage;
        }

        public void SaveIslandCombinedModel(string islandId, SagaIslandCombinedModel model)
        {
            // Null and Empty are ignored, so they neither overwrite the current model nor shift
            // the previous one.
            if (model == null || model == SagaIslandCombinedModel.Empty)
            {
                return;
            }
            // Must run before the overwrite. Saving A and then B for island "i1" leaves B as
            // current and A as previous, while the first save leaves no previous.
            SaveIslandPreviousModel(islandId);
            _islandModels[islandId] = model;
        }

        public SagaIslandCombinedModel GetSagaIslandCombinedModel(string islandId)
        {
            if (!_islandModels.ContainsKey(islandId))
            {
                return SagaIslandCombinedModel.Empty;
            }

            return _islandModels[islandId];
        }

        public bool IsIslandStored(string islandId)
        {
            return _islandModels.ContainsKey(islandId);
        }

        /// <summary>
        /// Looks at the previous map for the current island id, not the current map.
        /// </summary>
        public bool IsCurrentSavedModelExist => GetCurrentIslandSavedModel() != SagaIslandCombinedModel.Empty;

        /// <summary>
        /// Public, so calling it without a following save makes the previous model equal the
        /// current one.
        /// </summary>
        public void SaveIslandPreviousModel(string islandId)
        {
            if (_islandModels.ContainsKey(islandId))
            {
                _islandPreviousModels[islandId] = _islandModels[islandId];
            }
        }

        /// <summary>
        /// Reads the previous map, filled only by SaveIslandPreviousModel.
        /// </summary>
        public SagaIslandCombinedModel GetSavedIslandModel(string islandId)
        {
            if (!_islandPreviousModels.ContainsKey(islandId))
            {
                return SagaIslandCombinedModel.Empty;
            }

            return _islandPreviousModels[islandId];
        }


        public SagaIslandCombinedModel GetCurrentIslandActiveModel()
        {
            return GetSagaIslandCombinedModel(_userStateStorage.IslandId);
        }

        public SagaIslandCombinedModel GetCurrentIslandSavedModel()
        {
            return GetSavedIslandModel(_userStateStorage.IslandId);
        }

        /// <summary>
        /// With A saved and then B for the current island, this returns A. With only A saved, it
        /// returns A as the active model. With nothing saved, it returns Empty.
        /// </summary>
        public SagaIslandCombinedModel GetCurrentIslandSavedOrActiveModelByPriority()
        {
            return !IsCurrentSavedModelExist
                ? GetCurrentIslandActiveModel()
                : GetCurrentIslandSavedModel();
        }
    }
}
