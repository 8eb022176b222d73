namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>The server's answer to a found item or a finished round: the story's and the round's results.</summary>
    public class HiddenObjectGameResultDto
    {
        public HiddenObjectStoryDto storyResult;
        public HiddenObjectRoundResultDto roundResult;
    }
}
