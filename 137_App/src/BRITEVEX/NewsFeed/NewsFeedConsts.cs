// The program's own constants of the news feed (084): the kind of its daily news bonus, asked of and claimed from the
// regular bonus service.
using BRITEVEX.Bonuses.API.Models;

namespace BRITEVEX.NewsFeed
{
    public static class NewsFeedConsts
    {
        public const BonusTypeId NewsRegularBonusId = BonusTypeId.DailyBonusV2;
    }
}
