/*
 * Image in-app feed item whose ReadMoreSize starts empty; the read-more presenter passes it to the
 * view and stores the returned size back here.
 */
using Monosyne;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.NewsFeed.Model
{
    public class NewsFeedImageInAppItemModel : NewsFeedInAppItemModel
    {
        public Size ReadMoreSize = Size.Empty;

        public NewsFeedImageInAppItemModel(int id, UserMessageModel model) : base(id, model)
        {
        }
    }
}
