/*
 * Wraps a time challenge in a super challenge model and turns a null or empty description into
 * string.Empty, so Description is never null.
 */
using Linq.Extras;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.Dashes.SuperChallenges.Api
{
    public class DashesSuperChallengesModelBuilder
    {
        public DashesSuperChallengeModel Build(TimeChallengeInfoModel timeChallengeInfoModel, string description = "") => 
            new DashesSuperChallengeModel(timeChallengeInfoModel, description.IsNullOrEmpty() ? string.Empty : description);
    }
}
