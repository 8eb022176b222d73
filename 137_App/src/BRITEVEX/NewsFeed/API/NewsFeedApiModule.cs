// The program's own registration of the news feed's image storage and its background loading (084's NewsFeedModule
// registers the feed and not these).
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.NewsFeed.API.Contracts;

namespace BRITEVEX.NewsFeed.API
{
    public class NewsFeedApiModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // One storage for the app: the feed's image caches (single instances) wait on it too.
            builder.RegisterType<NewsFeedImagesStorageMonitor>().AsSelf().As<INewsFeedImagesStorageMonitor>().SingleInstance();
            builder.RegisterType<NewsFeedRunBackgroundImagesLoadingCommand>().As<INewsFeedRunBackgroundImagesLoadingCommand>();
        }
    }
}
