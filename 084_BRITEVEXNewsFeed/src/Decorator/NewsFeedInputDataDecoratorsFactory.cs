/*
 * Maps input models to decorators for NewsFeedItemsBuilder.BuildAll. The single-message overload
 * handles only image and video content and returns null for every other content type, including
 * bundles. Bundles need the two-argument overload with the fetched bundle. The regular bonus
 * overload returns null when the model equals RegularBonusModel.Empty. A null entry reaching
 * BuildAll throws when AcceptBuilder is called and is skipped by that method's catch-all.
 */
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.RegularBonus.API.Model;

namespace BRITEVEX.NewsFeed.Decorator
{
    public static class NewsFeedInputDataDecoratorsFactory
    {
        public static NewsFeedInAppDecoratorBase CreateDecorator(UserMessageModel messageModel)
        {
            switch (messageModel.ContentType)
            {
                case MessageContentType.Image:
                    return new NewsFeedImageInAppDecorator(messageModel);
                
                case MessageContentType.Video:
                    return new NewsFeedVideoInAppDecorator(messageModel);
            }
            
            return null;
        }

        public static NewsFeedBundleInAppDecorator CreateDecorator(UserMessageModel messageModel, BundleModel bundleModel) => 
            new NewsFeedBundleInAppDecorator(messageModel, bundleModel);

        public static INewsFeedInputDataDecorator CreateDecorator(RegularBonusModel regularBonusModel)
        {
            if (regularBonusModel != RegularBonusModel.Empty)
            {
                return new NewsFeedRegularBonusDecorator(regularBonusModel);
            }

            return null;
        }
    }
}
