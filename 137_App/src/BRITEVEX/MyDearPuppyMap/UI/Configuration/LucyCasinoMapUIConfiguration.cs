// The Lucy casino map's UI configuration (skins 507, 11507), which LucyCasinoMapViewConfiguration names and no file holds.
// Guessed: its node mapping is the puppy map's (the Lucy popup has the same items, points, ways and buttons) with the Lucy
// popup's own ticket nodes (chips, holders, pins); its six locations are the ones ItemTypeConstants lists after the
// puppy's, in that order, the last (LAS_VEGAS, which the model builder never colours) without a ticket, as LOUVRE on the
// puppy map; it reads plain bets, as the puppy map.
namespace BRITEVEX.MyDearPuppyMap.UI.Configuration
{
    using System.Collections.Generic;
    using AnimationBuilder.Implementation.ResourceProviders;

    /// <summary>
    /// Implements IMapUIConfiguration with nothing but constants and getters that build their
    /// collections anew on each read, so the class holds no state and any caller can change what it
    /// receives without touching later reads or other callers.
    /// </summary>
    public class LucyCasinoMapUIConfiguration : IMapUIConfiguration
    {
        /// <summary>
        /// Root node of every ObjectPath in ResourceIdMapping; as a const its value is copied into
        /// each compiled caller, so a change here reaches callers in other assemblies only once
        /// they are rebuilt.
        /// </summary>
        public const string RootId = "RootScene";

        /// <summary>
        /// Like TooltipsHideButtonId below, this serves both as a key in ResourceIdMapping and as
        /// the node name under RootId, so changing the value changes both sides together.
        /// </summary>
        public const string JackpotTooltipHideButtonId = "btn_jpTouch";

        public const string TooltipsHideButtonId = "btn_touch";

        /// <summary>
        /// Each key maps to a path of the same name under RootId, and range names such as
        /// point_0_2_[1..17] stay one verbatim entry here. The point and way names cover the same
        /// 24 ordered location pairs as
        /// LucyCasinoMapUIConstants.UserItemAdditionalStateConfiguration. Each point range ends at
        /// that table's step count for its pair: point_0_2_[1..17] matches Steps(17) for "0_2".
        /// </summary>
        public Dictionary<string, ObjectPath> ResourceIdMapping
        {
            get
            {
                // A collection initializer calls Add for each entry, so a repeated key throws
                // ArgumentException on every read of this property rather than at load time;
                // building a new dictionary per read also means each read pays for all entries.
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
                    {"chips_fly", new ObjectPath(RootId, "chips_fly")},
                    {"chips_static_[1..5]", new ObjectPath(RootId, "chips_static_[1..5]")},
                    {"holder_[1..5]", new ObjectPath(RootId, "holder_[1..5]")},
                    {"sydney_pin", new ObjectPath(RootId, "sydney_pin")},
                    {"london_pin", new ObjectPath(RootId, "london_pin")},
                    {"macau_pin", new ObjectPath(RootId, "macau_pin")},
                    {"joburg_pin", new ObjectPath(RootId, "joburg_pin")},
                    {"monte_carlo_pin", new ObjectPath(RootId, "monte_carlo_pin")},
                };
            }
        }

        /// <summary>
        /// List position equals the art number that LocationArtNumbers gives each name (SYDNEY 0
        /// through LAS_VEGAS 5), so reordering one without the other puts the two out of step.
        /// </summary>
        public List<string> Locations
        {
            get
            {
                return new List<string>
                {
                    "SYDNEY",
                    "LONDON",
                    "MACAU",
                    "JOHANNESBURG",
                    "MONTE_CARLO",
                    "LAS_VEGAS",
                };
            }
        }

        /// <summary>
        /// MyDearPuppyMapPathModel and MyDearPuppyMapPathToLocationModel index this with a path's
        /// from and to names, so a name missing here makes their constructors throw
        /// KeyNotFoundException. For example, a path from LONDON to MACAU gets FromArtIndex 1 and
        /// ToArtIndex 2.
        /// </summary>
        public Dictionary<string, int> LocationArtNumbers
        {
            get
            {
                // The dictionary uses the default, case-sensitive string comparer, so keys must
                // match the upper-case names in Locations exactly; "Sydney" would not find SYDNEY.
                return new Dictionary<string, int>
                {
                    {"SYDNEY", 0},
                    {"LONDON", 1},
                    {"MACAU", 2},
                    {"JOHANNESBURG", 3},
                    {"MONTE_CARLO", 4},
                    {"LAS_VEGAS", 5},
                };
            }
        }

        /// <summary>
        /// There are five entries and LAS_VEGAS has no ticket, so an indexer read with it throws
        /// KeyNotFoundException while TryGetValue returns false. The values are the ticket names
        /// that LucyCasinoMapUIConstants.BonusOfTickets yields and LocationsOfTicketsName takes as
        /// keys, so the three tables must stay in step.
        /// </summary>
        public Dictionary<string, string> TicketsNameOfLocations
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"SYDNEY", "SYDNEY_TICKET"},
                    {"LONDON", "LONDON_TICKET"},
                    {"MACAU", "MACAU_TICKET"},
                    {"JOHANNESBURG", "JOHANNESBURG_TICKET"},
                    {"MONTE_CARLO", "MONTE_CARLO_TICKET"},
                };
            }
        }

        /// <summary>
        /// Fixed at false on every read; no field or argument can change it for this configuration.
        /// </summary>
        public bool UseTotalBet => false;
    }
}
