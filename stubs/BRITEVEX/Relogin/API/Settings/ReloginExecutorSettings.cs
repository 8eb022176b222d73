// Stand-in for the relogin API's BRITEVEX.Relogin.API.Settings.ReloginExecutorSettings: the flags that 097's executors
// share (one instance): whether silent re-login is skipped, whether one is under way, and whether it signs in to the
// social network again first.
namespace BRITEVEX.Relogin.API.Settings
{
    public class ReloginExecutorSettings
    {
        public bool IsSilentReloginSkipped { get; set; }

        public bool IsSilentReloginInProgress { get; set; }

        /// <summary>Whether a re-login signs in to the social network again before the game's server (075).</summary>
        public bool ReloginToSocialNetwork { get; set; }
    }
}
