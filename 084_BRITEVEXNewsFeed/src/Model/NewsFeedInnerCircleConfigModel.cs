/*
 * Carries a public array of long ids named innerCircleNewsIds and has no logic.
 */
namespace BRITEVEX.NewsFeed.Model
{
    public class NewsFeedInnerCircleConfigModel
    {
        public long[] innerCircleNewsIds;
    }
}
