/*
 * The JSON shape parsed from a ROAR reward's value: a list of roar entries.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class SilverLionTapRoarInfosDto : IDto
    {
        public SilverLionRoarInformationDto[] RoarInfos;
    }
}
