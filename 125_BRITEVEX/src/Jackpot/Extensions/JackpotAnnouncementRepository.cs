/*
 * Keeps the jackpot announcement quota and state for one session: counts come from dynamic config,
 * and the last winner timestamp is read from and written to a persisted user setting in
 * JackpotSettings. The counters and winner list are public fields that other code reads and
 * updates directly.
 */
using System;
using DynamicConfig;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Feature;

namespace BRITEVEX.Jackpot.Extensions
{
    public class JackpotAnnouncementRepository
    {
        private readonly JackpotSettings _settings;
        public DateTime AnnouncementIntervalStartTime;
        public readonly int AnnouncementsPerInterval;
        public bool CanShowOnStart;
        public int AnnouncementsOnStart;
        public int AnnouncementsInSession;
        public int AnnouncementsLeftInInterval;
        /// <summary>
        /// Reads and writes go straight to the persisted setting, so the value carries over between
        /// sessions instead of living in this object.
        /// </summary>
        public long LastWinnerTimestamp { get => _settings.JackpotLastAnnouncement; set => _settings.JackpotLastAnnouncement.Value = value; }

        /// <summary>
        /// Starts as an empty array rather than null, so callers can enumerate it before any
        /// winners are loaded.
        /// </summary>
        public JackpotWinnerModel[] WinnersSorted = new JackpotWinnerModel[0];

        public JackpotAnnouncementRepository(IDynamicConfig dynamicConfig, JackpotSettings settings)
        {
            _settings = settings;
            AnnouncementsOnStart = dynamicConfig.Get<int>("jackpot:messages_lobby");
            AnnouncementsInSession = dynamicConfig.Get<int>("jackpot:messages_session");
            AnnouncementsPerInterval = dynamicConfig.Get<int>("jackpot:messages_in_minutes");

            // The interval begins with its full quota, so the counter only needs to count down
            // from AnnouncementsPerInterval.
            AnnouncementsLeftInInterval = AnnouncementsPerInterval;
            CanShowOnStart = true;
        }
    }
}
