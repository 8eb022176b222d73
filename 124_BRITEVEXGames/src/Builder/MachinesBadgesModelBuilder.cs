/*
 * Turns raw badge settings into a list of (machine id, badge type) pairs. It serializes the input
 * to JSON, reads its "badges" array, and keeps only the entries that have not expired, measured
 * against the time service's current UTC time.
 */
namespace BRITEVEX.Games.Builder
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GameSettings.Model.Builder;
    using Monosyne.Ext;
    using Newtonsoft.Json.Linq;
    using SF.Common.Time;

    /// <summary>
    /// Build model for machines badges setting
    /// </summary>
    public class MachinesBadgesModelBuilder : IMachinesBadgesModelBuilder
    {
        private const string BadgePropertyName = "badges";

        private const string ExpirationTsPropertyName = "expiration_ts";

        private const string MachineIdPropertyName = "machine_id";

        private const string BadgeTypePropertyName = "badge_type";

        private readonly IDateTimeService _timeService;

        public MachinesBadgesModelBuilder(IDateTimeService timeService)
        {
            _timeService = timeService;
        }

        /// <summary>
        /// Builds model
        /// </summary>
        /// <param name="data">rawData</param>
        /// <returns>Settings model</returns>
        public List<Tuple<int, string>> Build(object data)
        {
            var machinesBadges = new List<Tuple<int, string>>();
            // If there is no "badges" property, the cast gives null and an empty list is returned.
            var badgesResult = (JArray) JObject.FromObject(data)[BadgePropertyName];

            // This is in milliseconds, so expiration_ts must also be a Unix time in milliseconds.
            var now = _timeService.UtcNow().ToUnixTimeTotalMilliseconds();

            if (badgesResult != null)
            {
                // An expiration of 0 means the badge never expires. Any other value must be
                // strictly later than now. With now = 1000, a value of 1500 is kept and a value of
                // 1000 is dropped.
                machinesBadges = badgesResult
                    .Where(token => (long)token[ExpirationTsPropertyName] == 0 ||
                                    ((long)token[ExpirationTsPropertyName] > now))
                    .Select(CreateMachineBadge)
                    .ToList();
            }

            return machinesBadges;
        }

        private static Tuple<int, string> CreateMachineBadge(JToken badgeJToken)
        {
            // Item1 holds the machine id and Item2 holds the badge type string.
            return new Tuple<int, string>(
                (int) badgeJToken[MachineIdPropertyName],
                (string) badgeJToken[BadgeTypePropertyName]);
        }
    }
}
