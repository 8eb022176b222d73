/*
 * Immutable pairing of a profile button action with an enabled flag; both are set once in the
 * constructor, and enabled is true when omitted.
 */
using BRITEVEX.PlayerProfile.API;

namespace BRITEVEX.PlayerProfile.UiCommon.Model
{
    public class PlayerProfileButtonActionModel
    {
        public PlayerProfileButtonActionType ActionType { get; }
        public bool Enabled { get; }

        public PlayerProfileButtonActionModel(PlayerProfileButtonActionType actionType, bool enabled = true)
        {
            ActionType = actionType;
            Enabled = enabled;
        }
    }
}
