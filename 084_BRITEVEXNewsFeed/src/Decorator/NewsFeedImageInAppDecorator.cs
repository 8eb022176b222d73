/*
 * Wraps an image user message. AcceptBuilder's call binds to the image overload of
 * NewsFeedItemsBuilder.Build through the static type of this, which is why subclasses override it
 * again.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Model.Builder;

namespace BRITEVEX.NewsFeed.Decorator
{
    public class NewsFeedImageInAppDecorator : NewsFeedInAppDecoratorBase
    {
        public NewsFeedImageInAppDecorator(UserMessageModel messageModel) : base(messageModel)
        {
        }

        public override Task<NewsFeedItemModelBase> AcceptBuilder(NewsFeedItemsBuilder builder, int uniqueId, CancellationToken stopToken) => 
            builder.Build(this, uniqueId, stopToken);
    }
}
