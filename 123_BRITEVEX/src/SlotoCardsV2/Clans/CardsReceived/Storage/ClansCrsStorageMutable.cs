/*
 * Caches the current clan info and indexes its members by user id for name and avatar lookups.
 * CacheClanInfo replaces both the info and the index on every call, and passing null leaves both
 * empty.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Storage
{
    public class ClansCrsStorageMutable : IClansCRSStorageMutable
    {
        private Dictionary<string, ClanMemberInfoModel> _cachedMembersInfo = new Dictionary<string, ClanMemberInfoModel>();
        private ClanInfoModel _cachedClanInfo;

        /// <summary>
        /// This reads the cached info directly, so with nothing cached it throws
        /// NullReferenceException.
        /// </summary>
        public string CurrentClanLogo => _cachedClanInfo.ClanLogo;
        public bool IsClanInfoCached => _cachedClanInfo != null;

        public void CacheClanInfo(ClanInfoModel clanInfoModel)
        {
            _cachedClanInfo = clanInfoModel;
            _cachedMembersInfo = new Dictionary<string, ClanMemberInfoModel>();

            if (clanInfoModel == null)
            {
                return;
            }

            // Dictionary.Add throws on a duplicate UserId, and a null member list throws as well.
            foreach (var clanMember in clanInfoModel.ClanMembers)
            {
                _cachedMembersInfo.Add(clanMember.UserId, clanMember);
            }
        }

        /// <summary>
        /// Returns null for a null or empty id and for an id not in the current member index;
        /// GetUserAvatar follows the same rules.
        /// </summary>
        public string GetUserName(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return null;
            }

            if (!_cachedMembersInfo.ContainsKey(userId))
            {
                return null;
            }

            return _cachedMembersInfo[userId].UserName;
        }

        public string GetUserAvatar(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return null;
            }

            if (!_cachedMembersInfo.ContainsKey(userId))
            {
                return null;
            }

            return _cachedMembersInfo[userId].Avatar;
        }
    }
}
