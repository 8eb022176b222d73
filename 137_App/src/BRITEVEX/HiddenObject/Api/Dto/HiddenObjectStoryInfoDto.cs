namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>The running story's asset id.</summary>
    public class HiddenObjectStoryInfoDto
    {
        public string storyAssetId;
    }
}
