// A page of the clan wall's posts with the server's time; WithError is what a failed request answers (compared by reference).
namespace BRITEVEX.Wall.Model.Dto
{
    public class GettingWallMessagesResponseDto
    {
        public static readonly GettingWallMessagesResponseDto WithError = new GettingWallMessagesResponseDto();

        public string wallId;
        public long serverTimestampMs;
        public GettingWallMessageDto[] messages;
    }
}
