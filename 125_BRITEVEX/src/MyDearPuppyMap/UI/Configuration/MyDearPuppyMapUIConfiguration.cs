/*
 * Supplies fixed UI data for the map view. ResourceIdMapping maps resource ids to object paths
 * under the RootScene root. The other properties give the ordered list of six locations, an art
 * number per location and a ticket name per location. UseTotalBet is a constant false. Each
 * collection getter builds a new instance on every call, so a caller that edits its copy does not
 * affect other callers.
 */
namespace BRITEVEX.MyDearPuppyMap.UI.Configuration
{
    using System.Collections.Generic;
    using AnimationBuilder.Implementation.ResourceProviders;

    public class MyDearPuppyMapUIConfiguration : IMapUIConfiguration
    {
        /// <summary>
        /// Root scene name used as the first part of every ObjectPath in ResourceIdMapping.
        /// </summary>
        public const string RootId = "RootScene";

        /// <summary>
        /// Also used as a key in ResourceIdMapping, so lookups by this constant hit the matching
        /// entry.
        /// </summary>
        public const string JackpotTooltipHideButtonId = "btn_jpTouch";
        
        /// <summary>
        /// Used as a mapping key in the same way as JackpotTooltipHideButtonId.
        /// </summary>
        public const string TooltipsHideButtonId = "btn_touch";

        /// <summary>
        /// In each entry the key equals the object name placed under RootId, e.g. "way_4_3" maps to
        /// ObjectPath(RootId, "way_4_3"). Bracketed names are stored exactly as written in both key
        /// and path. Because a new dictionary is built per access, callers reading it often should
        /// keep their own reference.
        /// </summary>
        public Dictionary<string, ObjectPath> ResourceIdMapping
        {
            get
            {
                return new Dictionary<string, ObjectPath>
                {
                    {"userItem", new ObjectPath(RootId, "userItem")},
                    {"txt_jackpot", new ObjectPath(RootId, "txt_jackpot")},
                    {"txt_averageBet", new ObjectPath(RootId, "txt_averageBet")},
                    {"map", new ObjectPath(RootId, "map")},
                    {"btn_backToGame", new ObjectPath(RootId, "btn_backToGame")},
                    {"point_5_4_[1..5]", new ObjectPath(RootId, "point_5_4_[1..5]")},
                    {"point_5_3_[1..5]", new ObjectPath(RootId, "point_5_3_[1..5]")},
                    {"point_5_2_[1..5]", new ObjectPath(RootId, "point_5_2_[1..5]")},
                    {"point_5_1_[1..5]", new ObjectPath(RootId, "point_5_1_[1..5]")},
                    {"point_5_0_[1..5]", new ObjectPath(RootId, "point_5_0_[1..5]")},
                    {"point_4_5_[1..5]", new ObjectPath(RootId, "point_4_5_[1..5]")},
                    {"point_4_3_[1..5]", new ObjectPath(RootId, "point_4_3_[1..5]")},
                    {"point_4_0_[1..11]", new ObjectPath(RootId, "point_4_0_[1..11]")},
                    {"point_3_5_[1..5]", new ObjectPath(RootId, "point_3_5_[1..5]")},
                    {"point_3_4_[1..5]", new ObjectPath(RootId, "point_3_4_[1..5]")},
                    {"point_3_2_[1..11]", new ObjectPath(RootId, "point_3_2_[1..11]")},
                    {"point_3_0_[1..17]", new ObjectPath(RootId, "point_3_0_[1..17]")},
                    {"point_2_5_[1..5]", new ObjectPath(RootId, "point_2_5_[1..5]")},
                    {"point_2_3_[1..11]", new ObjectPath(RootId, "point_2_3_[1..11]")},
                    {"point_2_1_[1..5]", new ObjectPath(RootId, "point_2_1_[1..5]")},
                    {"point_2_0_[1..17]", new ObjectPath(RootId, "point_2_0_[1..17]")},
                    {"point_1_5_[1..5]", new ObjectPath(RootId, "point_1_5_[1..5]")},
                    {"point_1_2_[1..5]", new ObjectPath(RootId, "point_1_2_[1..5]")},
                    {"point_1_0_[1..11]", new ObjectPath(RootId, "point_1_0_[1..11]")},
                    {"point_0_5_[1..5]", new ObjectPath(RootId, "point_0_5_[1..5]")},
                    {"point_0_4_[1..11]", new ObjectPath(RootId, "point_0_4_[1..11]")},
                    {"point_0_3_[1..17]", new ObjectPath(RootId, "point_0_3_[1..17]")},
                    {"point_0_2_[1..17]", new ObjectPath(RootId, "point_0_2_[1..17]")},
                    {"point_0_1_[1..11]", new ObjectPath(RootId, "point_0_1_[1..11]")},
                    {"way_5_[0..4]", new ObjectPath(RootId, "way_5_[0..4]")},
                    {"way_4_5", new ObjectPath(RootId, "way_4_5")},
                    {"way_4_3", new ObjectPath(RootId, "way_4_3")},
                    {"way_4_0", new ObjectPath(RootId, "way_4_0")},
                    {"way_3_5", new ObjectPath(RootId, "way_3_5")},
                    {"way_3_4", new ObjectPath(RootId, "way_3_4")},
                    {"way_3_2", new ObjectPath(RootId, "way_3_2")},
                    {"way_3_0", new ObjectPath(RootId, "way_3_0")},
                    {"way_2_5", new ObjectPath(RootId, "way_2_5")},
                    {"way_2_3", new ObjectPath(RootId, "way_2_3")},
                    {"way_2_1", new ObjectPath(RootId, "way_2_1")},
                    {"way_2_0", new ObjectPath(RootId, "way_2_0")},
                    {"way_1_5", new ObjectPath(RootId, "way_1_5")},
                    {"way_1_2", new ObjectPath(RootId, "way_1_2")},
                    {"way_1_0", new ObjectPath(RootId, "way_1_0")},
                    {"way_0_[1..5]", new ObjectPath(RootId, "way_0_[1..5]")},
                    {"item_[0..5]", new ObjectPath(RootId, "item_[0..5]")},
                    {"point_[0..5]", new ObjectPath(RootId, "point_[0..5]")},
                    {"ticket", new ObjectPath(RootId, "ticket")},
                    {"title", new ObjectPath(RootId, "title")},
                    {"sound_bg", new ObjectPath(RootId, "sound_bg")},
                    {"tooltip_jackPot", new ObjectPath(RootId, "tooltip_jackPot")},
                    {"tooltips", new ObjectPath(RootId, "tooltips")},
                    {"confirmation", new ObjectPath(RootId, "confirmation")},
                    {"process_icons", new ObjectPath(RootId, "process_icons")},
                    {JackpotTooltipHideButtonId, new ObjectPath(RootId, JackpotTooltipHideButtonId)},
                    {TooltipsHideButtonId, new ObjectPath(RootId, TooltipsHideButtonId)},
                    {"btn_info", new ObjectPath(RootId, "btn_info")},
                };
            }
        }

        /// <summary>
        /// The list order matches the art numbers, so each location's index here equals its
        /// LocationArtNumbers value, e.g. EIFFEL_TOWER is at index 3 and has art number 3.
        /// </summary>
        public List<string> Locations
        {
            get
            {
                return new List<string>
                {
                    "MOULIN_ROUGE",
                    "BASTILLE",
                    "NOTRE_DAME",
                    "EIFFEL_TOWER",
                    "ARC_DE_TRIOMPHE",
                    "LOUVRE",
                };
            }
        }

        /// <summary>
        /// Numbers run 0 to 5 in the same order as Locations; a key not among these six names
        /// throws KeyNotFoundException on indexer lookup.
        /// </summary>
        public Dictionary<string, int> LocationArtNumbers
        {
            get
            {
                return new Dictionary<string, int>
                {
                    {"MOULIN_ROUGE", 0},
                    {"BASTILLE", 1},
                    {"NOTRE_DAME", 2},
                    {"EIFFEL_TOWER", 3},
                    {"ARC_DE_TRIOMPHE", 4},
                    {"LOUVRE", 5},
                };
            }
        }

        /// <summary>
        /// Each value is its location key with "_TICKET" appended, e.g. "BASTILLE" maps to
        /// "BASTILLE_TICKET"; the dictionary holds five entries.
        /// </summary>
        public Dictionary<string, string> TicketsNameOfLocations
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"MOULIN_ROUGE", "MOULIN_ROUGE_TICKET"},
                    {"BASTILLE", "BASTILLE_TICKET"},
                    {"NOTRE_DAME", "NOTRE_DAME_TICKET"},
                    {"EIFFEL_TOWER", "EIFFEL_TOWER_TICKET"},
                    {"ARC_DE_TRIOMPHE", "ARC_DE_TRIOMPHE_TICKET"},
                };
            }
        }

        /// <summary>
        /// Expression-bodied constant with no backing state; every read returns false.
        /// </summary>
        public bool UseTotalBet => false;
    }
}
