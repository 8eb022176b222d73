/*
 * Immutable record that names one choice by group type, group id, step id and choice id, all
 * stored as given.
 */
namespace BRITEVEX.Stories.Model.Service
{
    public class ChoiceUnlockedModel
    {
        public readonly string GroupType;
        public readonly string GroupId;
        public readonly string StepId;
        public readonly string ChoiceId;

        public ChoiceUnlockedModel(string groupType, string groupId, string stepId, string choiceId)
        {
            GroupType = groupType;
            GroupId = groupId;
            StepId = stepId;
            ChoiceId = choiceId;
        }
    }
}
