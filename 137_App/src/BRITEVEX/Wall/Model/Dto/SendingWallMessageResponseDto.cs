// The wall server's answer to a sent post: the new message's id.
namespace BRITEVEX.Wall.Model.Dto
{
    public class SendingWallMessageResponseDto
    {
        public string messageId;
    }
}
