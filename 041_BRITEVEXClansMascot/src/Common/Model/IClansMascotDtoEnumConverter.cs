/*
 * Converts a type string from a DTO to an accessory type value.
 */
using BRITEVEX.ClansMascot.Common.Dto;

namespace BRITEVEX.ClansMascot.Common.Model
{
    internal interface IClansMascotDtoEnumConverter
    {
        MascotAccessoryType ConvertToClanMascotAccessoryType(string type);
    }
}
