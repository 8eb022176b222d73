/*
 * Immutable description of one story step: asset, choices, step id, chapter index, characters
 * asset, run id and whether it can be skipped. Choices is kept by reference, so a later
 * UpdatePaymentOption on one of its choices is visible through the step.
 */
namespace BRITEVEX.Stories.Model.Service
{
    public class StoryStepModel
    {
        public readonly string AssetId;
        public readonly StoryChoiceModel[] Choices;
        public readonly string StepId;
        public readonly int ChapterIndex;
        public readonly string CharactersAssetId;
        public readonly int RunId;
        public readonly bool IsCanBeSkipped;

        public StoryStepModel(string assetId, StoryChoiceModel[] choices, string stepId, int chapterIndex, string charactersAssetId, int runId, bool isCanBeSkipped)
        {
            AssetId = assetId;
            Choices = choices;
            StepId = stepId;
            ChapterIndex = chapterIndex;
            CharactersAssetId = charactersAssetId;
            RunId = runId;
            IsCanBeSkipped = isCanBeSkipped;
        }
    }
}
