/*
 * Carries the news feed open source into NewsFeedPopupController, which passes it to open-event
 * logging.
 */
using BRITEVEX.NewsFeed.Analytics;


namespace BRITEVEX.NewsFeed.Controller
{
    public class NewsFeedPopupControllerParameters
    {
        public readonly NewsFeedOpenSource OpenSource;
        
        public NewsFeedPopupControllerParameters(NewsFeedOpenSource openSource)
        {
            OpenSource = openSource;
        }
    }
}
