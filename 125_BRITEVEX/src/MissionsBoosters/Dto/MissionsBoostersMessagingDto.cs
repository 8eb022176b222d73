/*
 * Message payload listing the boosters of one feature.
 */
using SF.Common.Dto;

namespace BRITEVEX.MissionsBoosters.Dto
{
    public class MissionsBoostersMessagingDto : IDto
    {
        public MissionsBoostersBoosterDto[] boosters;
    }
}
