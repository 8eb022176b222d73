/*
 * Translates symbol names found in responses into integer icon ids through one static lookup
 * table. `ParseIconPositions` maps each element of a token through `DecodeIconIndex`.
 * `DecodeFigureIndex` reads the group number out of names that start with `FIGURE_`, which is
 * separate from that name's table value. Lookups of names missing from the table throw.
 */
using System.Collections.Generic;
using JsonParser.Contract;

namespace BRITEVEX.MAAS.Machines.Adapter
{
    public static class MaasResponseDecoder
    {
        /// <summary>
        /// Several names share a value: `BOTTOM_ROW` and `BLANK_M60` are both -1, and
        /// `HIGHLIGHTED_SYMBOL` and `FIGURE_1_1` are both 21. An id therefore cannot be mapped back
        /// to a unique name. The field is public and mutable, so any caller can change the table
        /// for all users.
        /// </summary>
        public static Dictionary<string, int> ReelsPositionsMapping = new Dictionary<string, int>
        {
            {"TOP_ROW",1 },
            {"MIDDLE_ROW",0 },
            {"BOTTOM_ROW",-1},
            {"WILD",7},
            {"SCATTER",8},
            {"JACKPOT11",9},
            {"JACKPOT100",10},
            {"JACKPOT1000",11},
            {"JACKPOT10000",12},
            {"FREE_SPIN",13},
            {"MULTIPLIER_WILD",14},
            {"FEATURES_MULTIPLIER_WILD_5",15 },
            {"FEATURES_MULTIPLIER_WILD_10",16 },
            {"FEATURES_MULTIPLIER_WILD_25",17 },
            {"FEATURES_MULTIPLIER_FEATURE_5",18 },
            {"FEATURES_MULTIPLIER_FEATURE_10",19 },
            {"FEATURES_MULTIPLIER_FEATURE_25",20 },
            {"HIGHLIGHTED_SYMBOL",21 },
            {"BOOK",23 },
            {"PAYLINE_HIGHLIGHT",24 },
            {"BLANK_GREEN",31 },
            {"BLANK_RED",32 },
            {"BLANK_YELLOW",33 },
            {"BLANK_M60",-1 },
            {"LITTLE_BU_TO_THE_RESCUE_SPECIAL_SYMBOL_1",501},
            {"LITTLE_BU_TO_THE_RESCUE_SPECIAL_SYMBOL_2",502},
            {"LITTLE_BU_TO_THE_RESCUE_SPECIAL_SYMBOL_3",503},
            {"LITTLE_BU_TO_THE_RESCUE_SPECIAL_SYMBOL_WILD",511},
            {"LITTLE_BU_TO_THE_RESCUE_SPECIAL_SYMBOL_PAY_TABLE",512},
            {"LITTLE_BU_TO_THE_RESCUE_SPECIAL_SYMBOL_BONUS",513},
            {"LITTLE_BU_TO_THE_RESCUE_SPECIAL_SYMBOL_HEART",514},
            {"LITTLE_BU_TO_THE_RESCUE_SPECIAL_SYMBOL_EGG_1",515},
            {"LITTLE_BU_TO_THE_RESCUE_SPECIAL_SYMBOL_EGG_2",516},
            {"FIGURE_1_1", 21},
            {"FIGURE_1_2", 22},
            {"FIGURE_1_3", 35},
            {"FIGURE_2_1", 41},
            {"FIGURE_2_2", 42},
            {"FIGURE_2_3", 43},
            {"FIGURE_3_1", 51},
            {"FIGURE_3_2", 52},
            {"FIGURE_3_3", 53},
            {"FIGURE_4_1", 61},
            {"FIGURE_4_2", 62},
            {"FIGURE_4_3", 63}
        };

        /// <summary>
        /// Keeps the element order of the token, so array index k holds the icon id of the token's
        /// k-th string.
        /// </summary>
        public static int[] ParseIconPositions(IJsonToken token)
        {
            var iconPositions = new List<int>();

            foreach (var itemToken in token)
            {
                iconPositions.Add(DecodeIconIndex(itemToken.ToObject<string>()));
            }

            return iconPositions.ToArray();
        }

        public static int DecodeIconIndex(string value)
        {
            // The dictionary indexer throws `KeyNotFoundException` for an unknown name and
            // `ArgumentNullException` for null. Matching is case-sensitive.
            return ReelsPositionsMapping[value];
        }

        /// <summary>
        /// Returns the number right after `FIGURE_`, not the table value. For example, `FIGURE_3_1`
        /// gives 3 here but 51 from `DecodeIconIndex`, and `WILD` gives -1. The value needs a
        /// second '_' part, and that part must be numeric.
        /// </summary>
        public static int DecodeFigureIndex(string value)
        {
            var splitValue = value.Split('_');
            if (splitValue[0].Equals("FIGURE"))
            {
                return int.Parse(splitValue[1]);
            }
            return -1;
        }
    }
}
