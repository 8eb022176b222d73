/*
 * Reports whether Apple sign-in can be offered, based on the IAppleId availability flag.
 */
using AppleId;
using BRITEVEX.Shared.Settings;
using XLog;

namespace BRITEVEX.Mobile.SocialLogin.AppleSignIn.Settings
{
    public class AppleSignInSettings : IAppleSignInSettings
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AppleSignInSettings));

        public AppleSignInSettings(IAppleId appleId)
        {
            Log.Trace($"Apple Id available - {appleId.IsAvailable}");

            // The flag is read once at construction, so later changes in availability are not
            // reflected.
            IsFeatureAvailable = appleId.IsAvailable;
        }

        public bool IsFeatureAvailable { get; private set; }
    }
}
