/*
 * Per-barn view state set once in the constructor from FarmUiModelBuilder's flags, state strings
 * and counts.
 */
namespace BRITEVEX.FarmMarketMap.UI.Models
{
    public class BarnUiModel
    {
        public readonly bool FeedMeEnabled;
        /// <summary>
        /// Set from the builder's need-step check; it also decides whether the plant idle animation
        /// is added.
        /// </summary>
        public readonly bool PlantEnabled;
        public readonly string PlantState;
        public readonly string AnimalState;
        public readonly int AnimalCount;
        /// <summary>
        /// Number of animal idle animations for the barn, taken from the builder's threshold table.
        /// </summary>
        public readonly int BarnAnimalsCount;
        public readonly string BarnStatus;
        /// <summary>
        /// Receives the negation of the builder's barnEnabled value.
        /// </summary>
        public readonly bool BarnEnabled;

        public BarnUiModel(bool feedMeEnabled, bool plantEnabled, string plantState, string animalState, int animalCount,
            string barnStatus, bool barnEnabled, int barnAnimalsCount)
        {
            FeedMeEnabled = feedMeEnabled;
            PlantEnabled = plantEnabled;
            PlantState = plantState;
            AnimalState = animalState;
            AnimalCount = animalCount;
            BarnStatus = barnStatus;
            BarnEnabled = barnEnabled;
            BarnAnimalsCount = barnAnimalsCount;
        }
    }
}
