/*
 * FloorUI is an alias of Room, both 0, so the two can't be told apart at run time.
 */
namespace BRITEVEX.SocialLift.Emoji.Model
{
    public enum SocialLiftEmojiPanelOwner
    {
        Room = 0,
        FloorUI = Room,
        Machine = 1
    }
}
