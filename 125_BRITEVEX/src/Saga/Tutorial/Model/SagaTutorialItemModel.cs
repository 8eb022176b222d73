/*
 * Read-only data for tutorial steps. Each item describes one island step or one world island by
 * its points, open and visible flags, position, and step or entry type. SagaTutorialModel groups
 * the items with the player's points total.
 */
using Monosyne;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;

namespace BRITEVEX.Saga.Tutorial.Model
{
    public class SagaTutorialItemModel
    {
        public readonly SagaPointsModel PointsModel;
        public readonly bool IsOpen;
        public readonly bool IsVisible;
        public readonly Vector2D Position;
        /// <summary>
        /// Holds the step type for island items. The builder passes Unknown for world items.
        /// </summary>
        public readonly SagaIslandStepType IslandStepType;
        /// <summary>
        /// Holds the island entry type for world items. The builder passes Unknown for island-step
        /// items.
        /// </summary>
        public readonly SagaIslandEntryType WorldStepType;

        public SagaTutorialItemModel(
            SagaPointsModel points, float x, float y, bool isOpen, bool isVisible,
            SagaIslandStepType islandStepType = SagaIslandStepType.Unknown,
            SagaIslandEntryType worldStepType = SagaIslandEntryType.Unknown
        )
        {
            PointsModel = points;
            IsOpen = isOpen;
            IsVisible = isVisible;
            Position = new Vector2D(x, y);
            IslandStepType = islandStepType;
            WorldStepType = worldStepType;
        }
    }

    public class SagaTutorialModel
    {
        public readonly int TotalPoints;
        public readonly SagaTutorialItemModel[] TutorialItems;

        public SagaTutorialModel(SagaTutorialItemModel[] tutorialItems, int totalPoints)
        {
            TotalPoints = totalPoints;
            TutorialItems = tutorialItems;
        }
    }
}
