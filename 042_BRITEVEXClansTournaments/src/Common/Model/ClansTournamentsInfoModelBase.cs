/*
 * Base for tournament models. It holds the id, the asset id and an absolute expiry in Unix
 * milliseconds, and it derives the timer state from the current UTC clock on every read rather
 * than caching it.
 */
using System;
using Monosyne.Ext;

namespace BRITEVEX.ClansTournaments.Common.Model
{
    public class ClansTournamentsInfoModelBase
    {
        public string TournamentId { get; }
        
        public string AssetId { get; }
        
        public long ExpirationTimestampMs { get; }

        public ClansTournamentsInfoModelBase(string tournamentId, string assetId, long expirationTimestampMs)
        {
            TournamentId = tournamentId;
            AssetId = assetId;
            ExpirationTimestampMs = expirationTimestampMs;
        }

        /// <summary>
        /// The expiry is checked against the real clock on each read, so this flips to false once
        /// expiry passes, without any update to the model.
        /// </summary>
        public bool IsActiveTimer => ExpirationTimestampMs > DateTime.UtcNow.ToUnixTimeTotalMilliseconds();

        public long TimeToEnd
        {
            get
            {
                // After expiry this returns zero rather than a negative value. For example, an
                // expiry 10,000 ms past now gives 10,000, and an expiry already past gives 0.
                if (!IsActiveTimer)
                {
                    return 0;
                }

                return ExpirationTimestampMs - DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
            }
        }
    }
}
