/*
 * IDto holder for a cut-scene question's text, type string and background image.
 */
namespace BRITEVEX.Stories.Dto.Asset
{
    public class CutSceneQuestionDto : SF.Common.Dto.IDto
    {
        public string text;
        /// <summary>QuestionType: </summary>
        public string type;
        public string backgroundImage;
    }
}
