/*
 * Video in-app feed item; the video presenter sets Finished at the last frame and clears it when
 * it installs a new player.
 */
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.API;

namespace BRITEVEX.NewsFeed.Model
{
    public class NewsFeedVideoInAppItemModel : NewsFeedInAppItemModel
    {
        public bool Finished;

        public NewsFeedVideoInAppItemModel(int id, UserMessageModel model) : base(id, model)
        {
        }
    }
}
