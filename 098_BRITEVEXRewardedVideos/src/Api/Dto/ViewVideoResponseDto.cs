/*
 * Response to a view-video request, holding only a view token string.
 */
namespace BRITEVEX.RewardedVideos.Api.Dto
{
    public class ViewVideoResponseDto
    {
        public string viewToken;
    }
}
