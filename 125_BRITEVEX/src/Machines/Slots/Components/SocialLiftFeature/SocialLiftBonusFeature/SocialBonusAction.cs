/*
 * Names three social lift bonus actions, numbered 0 to 2 in the order declared.
 */
namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftBonusFeature
{
    internal enum SocialBonusAction
    {
        Trigger,
        Start,
        Finish
    }
}
