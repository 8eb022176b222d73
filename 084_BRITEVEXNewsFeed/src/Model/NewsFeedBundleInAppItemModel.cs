/*
 * Image in-app feed item that also stores a coin amount, fixed once at construction.
 */
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.NewsFeed.Model
{
    public class NewsFeedBundleInAppItemModel : NewsFeedImageInAppItemModel
    {
        public readonly double CoinsAmount;

        public NewsFeedBundleInAppItemModel(int id, UserMessageModel model, double coinsAmount) : base(id, model)
        {
            CoinsAmount = coinsAmount;
        }
    }
}
