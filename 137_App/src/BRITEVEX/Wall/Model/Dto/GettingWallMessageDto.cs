// A post of the clan wall as the wall server sends it (a page of messages, or the live topic "wall.messages").

namespace BRITEVEX.Wall.Model.Dto
{
    public class GettingWallMessageDto
    {
        public string messageId;
        public string channel;
        public string messageType;
        public long timestampMs;
        public long? senderUserId;
        public string textBody;
        public string assetId;
        public WallBonusDataDto bonusData;
        public WallMessagePayloadDto payload;
    }
}
