// Builds the unread counter's view of a page of wall posts.
using BRITEVEX.Wall.Model.Dto;

namespace BRITEVEX.Wall.Model
{
    public interface IWallMessagesReceivedCounterModelBuilder
    {
        WallCounterResponseModel Build(GettingWallMessagesResponseDto messagesResponseDto);
    }
}
