/*
 * Holds a cut scene question's type, its choices, and optional background image and text. Null
 * strings are stored as empty strings, so readers never see null text or image URLs.
 */
namespace BRITEVEX.Stories.Model.CutScene
{
    using BRITEVEX.Stories.Model.Service;

    public class StoryCutSceneQuestionModel
    {
        public readonly StoryCutSceneQuestionType Type;

        public readonly StoryChoiceModel[] Choices;

        public readonly string BackgroundImageUrl;

        public readonly string Question;

        public StoryCutSceneQuestionModel(StoryCutSceneQuestionType type, StoryChoiceModel[] choices, string backgroundImageUrl = null, string question = null)
        {
            Type = type;
            Choices = choices;
            BackgroundImageUrl = backgroundImageUrl ?? string.Empty;
            Question = question ?? string.Empty;
        }
    }
}
