/*
 * Server form of one prize; its type arrives as a string.
 */
namespace BRITEVEX.XHunt.Common.Service.Dto
{
    public class XHuntChaseMilestoneRewardDto
    {
        public string bundleId;
        public string type;
        public XHuntRewardClientInfoDto clientInfo;
    }
}
