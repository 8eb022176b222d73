using System;

namespace BRITEVEX.StampCards.Api
{
    /// <summary>Reads a stamp's type as the server names it ("REGULAR", "SILVER", "GOLDEN" or "GOLD"); anything else is None.</summary>
    public static class StampTypeParser
    {
        public static StampType Parse(string value)
        {
            if (string.Equals(value, "GOLD", StringComparison.OrdinalIgnoreCase))
                return StampType.Golden;

            return Enum.TryParse(value, true, out StampType type) ? type : StampType.None;
        }
    }
}
