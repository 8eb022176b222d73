/*
 * Holds the launch source that the root controller passes in when it creates a launch controller.
 */
using BRITEVEX.SocialLift.Model;

namespace BRITEVEX.SocialLift.Controller
{
    public class SocialLiftLaunchControllerParameters
    {
        public readonly SocialLiftLaunchSource LaunchSource;

        public SocialLiftLaunchControllerParameters(SocialLiftLaunchSource launchSource)
        {
            LaunchSource = launchSource;
        }
    }
}
