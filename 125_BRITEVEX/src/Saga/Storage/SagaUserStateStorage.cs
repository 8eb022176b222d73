/*
 * Holds the user's current saga world, island and step ids plus a navigation type, shared by the
 * saga services and storages. The id setters turn null into an empty string, so readers never get
 * null.
 */
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Storage
{
    public class SagaUserStateStorage : ISagaNavigationStorage
    {
        private string _worldId = string.Empty;
        private string _islandId = string.Empty;
        private string _stepId = string.Empty;

        public string WorldId
        {
            get { return _worldId; }
            set { _worldId = value ?? string.Empty; }
        }

        public string IslandId
        {
            get { return _islandId; }
            set { _islandId = value ?? string.Empty; }
        }

        public string StepId
        {
            get { return _stepId; }
            set { _stepId = value ?? string.Empty; }
        }

        /// <summary>
        /// Has no null handling and starts at the enum's default value.
        /// </summary>
        public SagaNavigationType SagaNavigationType { get; set; }
    }
}
