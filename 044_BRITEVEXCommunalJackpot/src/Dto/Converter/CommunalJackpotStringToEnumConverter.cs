/*
 * Maps a wedge type string onto the wedge enum without regard to letter case, falling back to
 * Unknown for any value the table does not list.
 */
using System.Collections.Generic;
using BRITEVEX.CommunalJackpot.API.Enum;

namespace BRITEVEX.CommunalJackpot.Dto.Converter
{
    public static class CommunalJackpotStringToEnumConverter
    {
        private static readonly Dictionary<string, CommunalJackpotWedgeType>
            WedgeTypes = new Dictionary<string, CommunalJackpotWedgeType>()
            {
                {"JACKPOT", CommunalJackpotWedgeType.Jackpot},
                {"EMPTY", CommunalJackpotWedgeType.Empty},
                {"BUNDLE", CommunalJackpotWedgeType.Bundle},
                {"ARROW", CommunalJackpotWedgeType.Arrow},
                {"COINS", CommunalJackpotWedgeType.Coins},
            };

        public static CommunalJackpotWedgeType ConvertToWedgeType(string wedgeType)
        {
            var winTypeModel = CommunalJackpotWedgeType.Unknown;

            // Upper-casing first lets "bundle" or "Bundle" match the BUNDLE key; a null argument
            // throws here, because ToUpperInvariant is called on it.
            var wedgeKey = wedgeType.ToUpperInvariant();

            if (WedgeTypes.ContainsKey(wedgeKey))
            {
                winTypeModel = WedgeTypes[wedgeKey];
            }

            return winTypeModel;
        }
    }
}
