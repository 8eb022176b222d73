/*
 * Keeps the latest set of avatar image strings for tournament members. It starts empty and
 * replaces the whole array on each save.
 */
using System;

namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public class TournamentsMembersAvatarsStorage : ITournamentsMembersAvatarsStorage, ITournamentsMembersAvatarsStorageMutable
    {
        private string[] _avatarImages = Array.Empty<string>();
        public void SaveAvatarImages(string[] images)
        {
            _avatarImages = images;
        }

        public string[] GetAvatarImages => this._avatarImages;
    }
}
