/*
 * Server form of one milestone: the steps it requires and its prize list.
 */
namespace BRITEVEX.XHunt.Common.Service.Dto
{
    public class XHuntChaseMilestoneDto
    {
        public int stepsRequired;
        public XHuntChaseMilestoneRewardDto[] prizes;
    }
}
