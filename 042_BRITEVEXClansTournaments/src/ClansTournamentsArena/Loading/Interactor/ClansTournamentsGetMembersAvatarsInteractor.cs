/*
 * Reads the stored member avatar images from the avatar storage. A null or empty result becomes an
 * empty array with an error log, so callers can loop over the result without a null check and get
 * zero items.
 */
using System;
using BRITEVEX.ClansTournaments.Common.Storage;
using Linq.Extras;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
    public class ClansTournamentsGetMembersAvatarsInteractor : IClansTournamentsGetMembersAvatarsInteractor
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsGetMembersAvatarsInteractor));
        private readonly ITournamentsMembersAvatarsStorage _tournamentsMembersAvatarsStorage;

        public ClansTournamentsGetMembersAvatarsInteractor(
            ITournamentsMembersAvatarsStorage tournamentsMembersAvatarsStorage)
        {
            _tournamentsMembersAvatarsStorage = tournamentsMembersAvatarsStorage;
        }

        /// <summary>
        /// An empty storage is treated as an error, so each call made before any avatars are saved
        /// writes another error log.
        /// </summary>
        public string[] GetAvatars()
        {
            var avatarImages = _tournamentsMembersAvatarsStorage.GetAvatarImages;
            if (avatarImages.IsNullOrEmpty())
            {
                Log.Error("Can't get images from storage");
                return Array.Empty<string>();
            }

            return avatarImages;
        }
    }
}
