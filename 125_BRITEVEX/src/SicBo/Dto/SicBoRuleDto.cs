/*
 * Value-type DTO carrying only a rule id; a default instance's id is null.
 */
namespace BRITEVEX.SicBo.Dto
{
    public struct SicBoRuleDto
    {
        public string id;
    }
}
