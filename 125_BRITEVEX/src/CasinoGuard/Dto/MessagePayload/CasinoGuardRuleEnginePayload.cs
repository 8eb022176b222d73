/*
 * Rule engine message whose userState and goal fields hold JSON strings, which the model builder
 * deserializes into progress DTOs.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.MessagePayload
{
    public class CasinoGuardRuleEnginePayload : IDto
    {
        public string packageId;
        public string ruleId;
        public string userState;
        public string goal;
        public double eventTsMillis;
    }
}
