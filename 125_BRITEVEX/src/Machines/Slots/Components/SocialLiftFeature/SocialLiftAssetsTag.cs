/*
 * String constants naming the social lift character bubble and the on-fire and on-fire-leave asset
 * tags.
 */
namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature
{
    public class SocialLiftAssetsTag
    {
        public const string SocialLiftSlotCharacterBubble = "social_lift_slot_character_bubble";
        public const string SocialLiftIAmOnFire = "social_lift_i_am_on_fire";
        public const string SocialLiftIAmOnFireLeave = "social_lift_i_am_on_fire_leave";
    }
}
