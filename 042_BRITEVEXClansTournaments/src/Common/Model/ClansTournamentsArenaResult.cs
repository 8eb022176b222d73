/*
 * Pairs an arena action outcome with an optional string payload.
 */
using System;

namespace BRITEVEX.ClansTournaments.Common.Model
{
    public class ClansTournamentsArenaResult
    {
        public ClansTournamentsArenaActionResult TournamentsArenaActionResult { get; }
        
        /// <summary>
        /// The initializer supplies an empty string when the single-argument constructor is used.
        /// The two-argument constructor overwrites it with whatever is passed, including null.
        /// </summary>
        public string AdditionalData { get; } = String.Empty;

        public ClansTournamentsArenaResult(ClansTournamentsArenaActionResult tournamentsArenaActionResult, string additionalData)
        {
            TournamentsArenaActionResult = tournamentsArenaActionResult;
            AdditionalData = additionalData;
        }

        public ClansTournamentsArenaResult(ClansTournamentsArenaActionResult tournamentsArenaActionResult)
        {
            TournamentsArenaActionResult = tournamentsArenaActionResult;
        }

        /// <summary>
        /// Shared instance for the no-action outcome, with an empty payload.
        /// </summary>
        public static readonly ClansTournamentsArenaResult Nothing =
            new ClansTournamentsArenaResult(ClansTournamentsArenaActionResult.Nothing, String.Empty);
    }
}
