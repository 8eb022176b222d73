/*
 * Converts a text type name to MascotAccessoryType, ignoring case; when parsing fails it logs an
 * error and returns Unknown.
 */
using System;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Model
{
    internal class ClansMascotDtoEnumConverter: IClansMascotDtoEnumConverter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansMascotDtoEnumConverter");
        
        public MascotAccessoryType ConvertToClanMascotAccessoryType(string type)
        {
            // Enum.TryParse returns false for null or unmatched text, and it also accepts numeric
            // strings, even ones no member defines.
            var isConverted = Enum.TryParse(type, true, out MascotAccessoryType mascotAccessoryType);
            if (!isConverted)
            {
                Log.Error($"Clans: Not possible to cast {type} to a mascotAccessoryType");
            }

            return isConverted ? mascotAccessoryType : MascotAccessoryType.Unknown;
        }
    }
}
