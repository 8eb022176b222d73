/*
 * Bundles the inputs of one conversion: the low-level DTO, the config and the spin response.
 * AnticipationId is copied from config.AnticipatorId at construction, so it keeps that value even
 * if the config changes afterwards.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic
{
    public class AnticipationDtoConvertorContext 
    {
        public readonly LowLevelDto LowLevelDto;
        public readonly int AnticipationId;
        public readonly AnticipationBaseTypeConfig Config;
        public readonly SpinResponseEx Response;

        public AnticipationDtoConvertorContext(LowLevelDto lowLevelDto, AnticipationBaseTypeConfig config, SpinResponseEx response)
        {
            LowLevelDto = lowLevelDto;
            AnticipationId = config.AnticipatorId;
            Config = config;
            Response = response;
        }
    }
}
