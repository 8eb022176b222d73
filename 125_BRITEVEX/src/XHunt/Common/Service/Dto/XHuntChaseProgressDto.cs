/*
 * Progress notice; XHuntProgressService treats steps as a delta added to the chase, not as a
 * total.
 */
namespace BRITEVEX.XHunt.Common.Service.Dto
{
    public class XHuntChaseProgressDto
    {
        public string chaseId;
        public int steps;
        public string triggerId;
    }
}
