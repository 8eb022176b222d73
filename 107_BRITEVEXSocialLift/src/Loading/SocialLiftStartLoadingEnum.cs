/*
 * NoClosingAnimation is an alias of WithoutAnimations at 0, so a switch treats them as a single
 * case.
 */
namespace BRITEVEX.SocialLift.Loading
{
    public enum SocialLiftStartLoadingEnum
    {
        WithoutAnimations = 0,
        EnteringAnimation = 1,
        WithClosingAnimation = 2,
        NoClosingAnimation = WithoutAnimations
    }
}
