/*
 * Maps a launch position type string to SocialLiftLaunchSource. Matching is exact and
 * case-sensitive, and any other value, null included, gives Unknown.
 */
namespace BRITEVEX.SocialLift.Model
{
    public static class SocialLiftLaunchSourceConverter
    {
        public const string Machine = "Machine";

        public const string Arena = "Arena";
        
        public static SocialLiftLaunchSource ConvertToEnum(string positionType)
        {
            switch (positionType)
            {
                case Arena:
                    return SocialLiftLaunchSource.Arena;
                case Machine:
                    return SocialLiftLaunchSource.Machine;
            }

            return SocialLiftLaunchSource.Unknown;
        }
    }
}
