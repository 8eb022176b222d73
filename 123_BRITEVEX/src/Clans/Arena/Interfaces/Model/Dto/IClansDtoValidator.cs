/*
 * Declares validity checks for a full clan DTO, an array of them, and a compact clan DTO.
 */
using BRITEVEX.Clans.API.Model.Dto;
using BRITEVEX.Clans.Arena.Model.Dto;

namespace BRITEVEX.Clans.Arena.Interfaces.Model.Dto
{
    public interface IClansDtoValidator
    {
        bool IsValid(ClanDto dto);

        bool IsValid(ClanDto[] dto);

        bool IsValid(CompactClanDto dto);
    }
}
