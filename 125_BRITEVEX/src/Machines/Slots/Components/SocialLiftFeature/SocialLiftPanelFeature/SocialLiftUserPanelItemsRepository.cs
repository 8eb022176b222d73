/*
 * Maps user ids to a fixed array of bubble items indexed by position. Room state handling either
 * links an id to the item at a position or releases the id, which clears its item. Lookups by id
 * return null for ids that are not linked.
 */
namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftPanelFeature
{
    using System.Collections.Generic;
    using System.Linq;

    public class SocialLiftUserPanelItemsRepository
    {
        private readonly SocialLiftUserItem[] _allUserItems;

        private Dictionary<string, SocialLiftUserItem> _associatedUsersItems = new Dictionary<string, SocialLiftUserItem>();

        public SocialLiftUserPanelItemsRepository(SocialLiftUserItem[] allUserItems)
        {
            _allUserItems = allUserItems;
        }

        /// <summary>
        /// Overwrites any earlier mapping for the same id; a position at or past the array length
        /// returns null and adds nothing.
        /// </summary>
        public SocialLiftUserItem AssociateUserAtPosition(string userId, int positionIndex)
        {
            var userItem = GetUserItemByPosition(positionIndex);
            if (userItem == null)
            {
                return null;
            }

            _associatedUsersItems[userId] = userItem;
            return userItem;
        }

        private  SocialLiftUserItem GetUserItemByPosition(int positionIndex)
        {
            if (positionIndex >= _allUserItems.Length)
            {
                return null;
            }

            return _allUserItems[positionIndex];
        }

        public SocialLiftUserItem GetUserItemByUserId(string userId)
        {
            if (!_associatedUsersItems.ContainsKey(userId))
            {
                return null;
            }
            return _associatedUsersItems[userId];
        }


        /// <summary>
        /// Clears the item before dropping the mapping; an unknown id does nothing.
        /// </summary>
        public void RemoveAssociateForUserId(string removedUserId)
        {
            var userItem = GetUserItemByUserId(removedUserId);
            if (userItem == null)
            {
                return;
            }
            userItem.Clear();
            _associatedUsersItems.Remove(removedUserId);
        }

        /// <summary>
        /// Returns a copy of the keys, so callers may add or remove associations while looping over
        /// it.
        /// </summary>
        public string[] GetUserIdsFromAssociatedItems()
        {
            return _associatedUsersItems.Keys.ToArray();
        }
    }
    }
