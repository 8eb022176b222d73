// The program's own model, written from its callers: the contributive bonus configurations the server gives (named as
// IContributiveBonusApi.GetConfigurations names it).
namespace BRITEVEX.ContributiveBonus.Model
{
    public class ContribitiveBonusConfigDto
    {
    }
}
