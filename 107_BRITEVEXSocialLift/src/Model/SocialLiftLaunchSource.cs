/*
 * None is an alias of Unknown at 0; Arena and Machine are the other two sources.
 */
namespace BRITEVEX.SocialLift.Model
{
    public enum SocialLiftLaunchSource
    {
        Unknown = 0,
        None = Unknown,
        Arena = 1,
        Machine = 2
    }
}
