/*
 * Builds a ChoiceUnlockedModel from a dto only when the dto is present and all four identifiers
 * are non-empty. Otherwise it returns null and logs which check failed.
 */
namespace BRITEVEX.Stories.Model.Builder
{
    using BRITEVEX.Stories.Dto.Service;
    using BRITEVEX.Stories.Model.Service;
    using XLog;

    public class StoryChoiceUnlockedModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoryChoiceUnlockedModelBuilder");

        public static ChoiceUnlockedModel Build(StoryChoiceUnlockedDto dto)
        {
            // The four identifiers go into the model in the dto's order: group type, group id,
            // step id, choice id.
            return !IsValid(dto) ? null : new ChoiceUnlockedModel(dto.groupType, dto.groupId, dto.stepId, dto.choiceId);
        }

        /// <summary>
        /// The checks run in a fixed order: null dto, choice id, group id, step id, group type.
        /// Only the first missing field is logged, so a dto with several empty fields reports just
        /// one.
        /// </summary>
        private static bool IsValid(StoryChoiceUnlockedDto dto)
        {
            if (dto == null)
            {
                Log.Error("Couldn't parse choice unlocked dto");
                return false;
            }

            if (string.IsNullOrEmpty(dto.choiceId))
            {
                Log.Error("No choice id in choice unlocked dto");
                return false;
            }

            if (string.IsNullOrEmpty(dto.groupId))
            {
                Log.Error("No group id in choice unlocked dto");
                return false;
            }

            if (string.IsNullOrEmpty(dto.stepId))
            {
                Log.Error("No step id in choice unlocked dto");
                return false;
            }

            if (string.IsNullOrEmpty(dto.groupType))
            {
                Log.Error("No group type in choice unlocked dto");
                return false;
            }

            return true;
        }
    }
}
