/*
 * Shared base for decorators built from a user message. It exposes the message's Id and content
 * type and leaves AcceptBuilder abstract, so each subclass calls back the
 * NewsFeedItemsBuilder.Build overload for its own type.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Model.Builder;

namespace BRITEVEX.NewsFeed.Decorator
{
    public abstract class NewsFeedInAppDecoratorBase : INewsFeedInputDataDecorator
    {
        public readonly UserMessageModel MessageModel;
        
        public long Id => MessageModel.Id;
        
        public abstract Task<NewsFeedItemModelBase> AcceptBuilder(NewsFeedItemsBuilder builder, int uniqueId, CancellationToken stopToken);
        
        public MessageContentType ContentType => MessageModel.ContentType;

        protected NewsFeedInAppDecoratorBase(UserMessageModel messageModel)
        {
            MessageModel = messageModel;
        }
    }
}
