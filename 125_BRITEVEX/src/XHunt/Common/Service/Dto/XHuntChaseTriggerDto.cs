/*
 * Server form of one trigger: its id and its step count.
 */
namespace BRITEVEX.XHunt.Common.Service.Dto
{
    public class XHuntChaseTriggerDto
    {
        public string triggerId;
        public int steps;
    }
}
