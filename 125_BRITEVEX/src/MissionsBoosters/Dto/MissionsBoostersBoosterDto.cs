/*
 * One booster as sent by the server: a type string, a status, and data that is read only when
 * active.
 */
using SF.Common.Dto;
using BRITEVEX.MissionsBoosters.API.Model;

namespace BRITEVEX.MissionsBoosters.Dto
{
    public class MissionsBoostersBoosterDto : IDto
    {
        public string type;
        public MissionsBoostersBoosterStatus status;
        public MissionsBoostersBoosterDataDto data;
    }
}
