/*
 * Wraps a video user message. Its builder overload is synchronous, so AcceptBuilder returns an
 * already completed task and never reads the cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Model.Builder;

namespace BRITEVEX.NewsFeed.Decorator
{
    public class NewsFeedVideoInAppDecorator : NewsFeedInAppDecoratorBase
    {
        public NewsFeedVideoInAppDecorator(UserMessageModel userMessageModel) : base(userMessageModel)
        {
        }

        public override Task<NewsFeedItemModelBase> AcceptBuilder(NewsFeedItemsBuilder builder, int uniqueId, CancellationToken stopToken) => 
            Task.FromResult(builder.Build(this, uniqueId));
    }
}
