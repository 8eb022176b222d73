// The Lucy casino map's tables (LucyCasinoMapUIConstants), which its action source reads and no file holds. All values are
// guessed from the names the popup and the tree give: the bonus types are the city bonuses' registered types (125's
// SydneyBonus, LondonBonus, MacauBonus; Johannesburg's and Monte Carlo's follow them), the ticket and location types are
// ItemTypeConstants', the ticket states are the popup's pin and chip names (sydney_pin, ...), and the player marker's side
// ("left" or "right", its scene's events) is right on a path towards a higher art number and left otherwise, over every
// step of the path, and right at every city.
using System.Collections.Generic;

namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
    /// <summary>
    /// Every table is a static readonly field built once, when the type is first used; readonly
    /// fixes only the reference, so a write to any of these dictionaries or their lists is seen by
    /// every reader for the rest of the run.
    /// </summary>
    public static class LucyCasinoMapUIConstants
    {
        /// <summary>
        /// Maps each bonus type to its location's ticket. Three keys per city (plain, _mfe and a
        /// quest form) share one ticket, fifteen entries in all, with none for LAS_VEGAS. A new
        /// bonus type needs the same exact-case key here, in BonusTypeOfBonusMap and in
        /// TicketStateOfBonus.
        /// </summary>
        public static readonly Dictionary<string, string> BonusOfTickets = new Dictionary<string, string>
        {
            { "Sydney", "SYDNEY_TICKET" },
            { "Sydney_mfe", "SYDNEY_TICKET" },
            { "SydneySlotoQuest", "SYDNEY_TICKET" },
            { "London", "LONDON_TICKET" },
            { "London_mfe", "LONDON_TICKET" },
            { "LondonSlotoQuest", "LONDON_TICKET" },
            { "Macau", "MACAU_TICKET" },
            { "Macau_mfe", "MACAU_TICKET" },
            { "MacauEvteriaQuest", "MACAU_TICKET" },
            { "Johannesburg", "JOHANNESBURG_TICKET" },
            { "Johannesburg_mfe", "JOHANNESBURG_TICKET" },
            { "JohannesburgSlotoQuest", "JOHANNESBURG_TICKET" },
            { "MonteCarlo", "MONTE_CARLO_TICKET" },
            { "MonteCarlo_mfe", "MONTE_CARLO_TICKET" },
            { "MonteCarloSlotoQuest", "MONTE_CARLO_TICKET" },
        };

        /// <summary>
        /// Values are the location names in the configuration's Locations, so "Johannesburg_mfe"
        /// gives JOHANNESBURG and, through LocationArtNumbers, art number 3.
        /// </summary>
        public static readonly Dictionary<string, string> BonusTypeOfBonusMap = new Dictionary<string, string>
        {
            { "Sydney", "SYDNEY" },
            { "Sydney_mfe", "SYDNEY" },
            { "SydneySlotoQuest", "SYDNEY" },
            { "London", "LONDON" },
            { "London_mfe", "LONDON" },
            { "LondonSlotoQuest", "LONDON" },
            { "Macau", "MACAU" },
            { "Macau_mfe", "MACAU" },
            { "MacauEvteriaQuest", "MACAU" },
            { "Johannesburg", "JOHANNESBURG" },
            { "Johannesburg_mfe", "JOHANNESBURG" },
            { "JohannesburgSlotoQuest", "JOHANNESBURG" },
            { "MonteCarlo", "MONTE_CARLO" },
            { "MonteCarlo_mfe", "MONTE_CARLO" },
            { "MonteCarloSlotoQuest", "MONTE_CARLO" },
        };

        /// <summary>
        /// Each value plus "_pin" is a pin node in the configuration's ResourceIdMapping:
        /// "MonteCarlo" gives monte_carlo and so monte_carlo_pin, and Johannesburg's keys give
        /// joburg, as in joburg_pin.
        /// </summary>
        public static readonly Dictionary<string, string> TicketStateOfBonus = new Dictionary<string, string>
        {
            { "Sydney", "sydney" },
            { "Sydney_mfe", "sydney" },
            { "SydneySlotoQuest", "sydney" },
            { "London", "london" },
            { "London_mfe", "london" },
            { "LondonSlotoQuest", "london" },
            { "Macau", "macau" },
            { "Macau_mfe", "macau" },
            { "MacauEvteriaQuest", "macau" },
            { "Johannesburg", "joburg" },
            { "Johannesburg_mfe", "joburg" },
            { "JohannesburgSlotoQuest", "joburg" },
            { "MonteCarlo", "monte_carlo" },
            { "MonteCarlo_mfe", "monte_carlo" },
            { "MonteCarloSlotoQuest", "monte_carlo" },
        };

        /// <summary>
        /// Looks up by ticket name instead of bonus type; chaining BonusOfTickets with this table
        /// yields the same value as TicketStateOfBonus for each of its keys, for example
        /// "London_mfe" to LONDON_TICKET to london.
        /// </summary>
        public static readonly Dictionary<string, string> LocationsOfTicketsName = new Dictionary<string, string>
        {
            { "SYDNEY_TICKET", "sydney" },
            { "LONDON_TICKET", "london" },
            { "MACAU_TICKET", "macau" },
            { "JOHANNESBURG_TICKET", "joburg" },
            { "MONTE_CARLO_TICKET", "monte_carlo" },
        };

        /// <summary>
        /// Keys take the form "from_to" with numbers in LocationArtNumbers' range 0 to 5. The 24
        /// keys are twelve pairs taken in both directions with equal step lists ("0_2" and "2_0"
        /// both use Steps(17)), and 5 links to every other number with Steps(5). Each value holds
        /// one side name and its step list.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, List<int>>> UserItemAdditionalStateConfiguration =
            new Dictionary<string, Dictionary<string, List<int>>>
        {
            { "0_1", new Dictionary<string, List<int>> { { "right", Steps(11) } } },
            { "0_2", new Dictionary<string, List<int>> { { "right", Steps(17) } } },
            { "0_3", new Dictionary<string, List<int>> { { "right", Steps(17) } } },
            { "0_4", new Dictionary<string, List<int>> { { "right", Steps(11) } } },
            { "0_5", new Dictionary<string, List<int>> { { "right", Steps(5) } } },
            { "1_0", new Dictionary<string, List<int>> { { "left", Steps(11) } } },
            { "1_2", new Dictionary<string, List<int>> { { "right", Steps(5) } } },
            { "1_5", new Dictionary<string, List<int>> { { "right", Steps(5) } } },
            { "2_0", new Dictionary<string, List<int>> { { "left", Steps(17) } } },
            { "2_1", new Dictionary<string, List<int>> { { "left", Steps(5) } } },
            { "2_3", new Dictionary<string, List<int>> { { "right", Steps(11) } } },
            { "2_5", new Dictionary<string, List<int>> { { "right", Steps(5) } } },
            { "3_0", new Dictionary<string, List<int>> { { "left", Steps(17) } } },
            { "3_2", new Dictionary<string, List<int>> { { "left", Steps(11) } } },
            { "3_4", new Dictionary<string, List<int>> { { "right", Steps(5) } } },
            { "3_5", new Dictionary<string, List<int>> { { "right", Steps(5) } } },
            { "4_0", new Dictionary<string, List<int>> { { "left", Steps(11) } } },
            { "4_3", new Dictionary<string, List<int>> { { "left", Steps(5) } } },
            { "4_5", new Dictionary<string, List<int>> { { "right", Steps(5) } } },
            { "5_0", new Dictionary<string, List<int>> { { "left", Steps(5) } } },
            { "5_1", new Dictionary<string, List<int>> { { "left", Steps(5) } } },
            { "5_2", new Dictionary<string, List<int>> { { "left", Steps(5) } } },
            { "5_3", new Dictionary<string, List<int>> { { "left", Steps(5) } } },
            { "5_4", new Dictionary<string, List<int>> { { "left", Steps(5) } } },
        };

        /// <summary>
        /// All six city numbers 0 to 5 give "right"; any other number has no entry, and an indexer
        /// read of it throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<int, string> UserItemCityPointStateConfiguration = new Dictionary<int, string>
        {
            { 0, "right" },
            { 1, "right" },
            { 2, "right" },
            { 3, "right" },
            { 4, "right" },
            { 5, "right" },
        };

        /// <summary>
        /// Builds a new list per call, so no two table entries share one, and reads no static
        /// field, so the initializers above can call it whatever their order.
        /// </summary>
        private static List<int> Steps(int count)
        {
            var steps = new List<int>();
            // The <= includes count itself: Steps(5) gives 0,1,2,3,4,5, which is six entries;
            // Steps(0) gives only 0, and a negative count gives an empty list.
            for (var i = 0; i <= count; i++)
            {
                steps.Add(i);
            }

            return steps;
        }
    }
}
