/*
 * Immutable snapshot of one hero game's state, giving its hero and album ids, game type,
 * availability, activation time and the activatable and cooldown flags.
 */
namespace BRITEVEX.HeroGameCore.Api.Model
{
    using System;

    public class HeroGameInfo
    {
        public HeroGameInfo(int id, int albumId, string gameType, HeroAvailability availability, DateTime activationTime, bool activatable, bool isInCooldown)
        {
            Id = id;
            AlbumId = albumId;
            GameType = gameType;
            Availability = availability;
            // The DateTime is kept exactly as given, so its Kind (local, UTC or unspecified) is
            // whatever the caller supplied.
            ActivationTime = activationTime;
            Activatable = activatable;
            InCooldown = isInCooldown;
        }

        public int Id { get; }
        public int AlbumId { get; }
        public string GameType { get; }
        public HeroAvailability Availability { get; }
        public DateTime ActivationTime { get; }
        public bool Activatable { get; }
        public bool InCooldown { get; }
    }
}
