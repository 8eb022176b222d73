/*
 * Feed item backed by a user message. The constructor copies the message title and turns its
 * Rotation seconds into AutoScrollTimeMs, e.g. 5 becomes 5000. Every other property reads straight
 * from the message, so a view count raised by UpdateNumberOfViews shows in ViewCount at once.
 */
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.NewsFeed.Model
{
    public abstract class NewsFeedInAppItemModel : NewsFeedItemModelBase
    {
        public readonly UserMessageModel MessageModel;

        protected NewsFeedInAppItemModel(int id, UserMessageModel messageModel) : base(id)
        {
            Title = messageModel.Data.Title;
            MessageModel = messageModel;
            AutoScrollTimeMs = messageModel.Rotation*1000;
        }

        public void UpdateNumberOfViews()
        {
            MessageModel.ViewCount++;
        }

        public long InAppId => MessageModel.Id;

        public int ViewCount => MessageModel.ViewCount;

        public MessageContentType ContentType => MessageModel.ContentType;

        public string Url => MessageModel.Url;

        public override int Priority => MessageModel.Priority;
    }
}
