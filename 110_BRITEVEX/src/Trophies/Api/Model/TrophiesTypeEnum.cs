/*
 * Maps an upper-case trophy name to a TrophiesType, defaulting to Bronze.
 */
using System;

namespace BRITEVEX.Trophies.Api.Model
{
    public static class TrophiesTypeEnum
    {
        public static TrophiesType Convert(string type)
        {
            if (type != null)
            {
                // Matching is case-sensitive, so "Gold" falls through to the default.
                switch (type)
                {
                    case "BRONZE":
                        return TrophiesType.Bronze;
                    case "SILVER":
                        return TrophiesType.Silver;
                    case "GOLD":
                        return TrophiesType.Gold;
                    case "PURPLE":
                        return TrophiesType.Purple;
                }
            }

            // Null and unknown strings land here, indistinguishable from "BRONZE"; HayBale is
            // never returned.
            return TrophiesType.Bronze;
        }
    }
}
