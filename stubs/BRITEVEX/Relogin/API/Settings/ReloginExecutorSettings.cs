// Stand-in for the relogin API's BRITEVEX.Relogin.API.Settings.ReloginExecutorSettings: the flags that 097's executors
// share (one instance): whether silent re-login is skipped, and whether one is under way.
namespace BRITEVEX.Relogin.API.Settings
{
    public class ReloginExecutorSettings
    {
        public bool IsSilentReloginSkipped { get; set; }

        public bool IsSilentReloginInProgress { get; set; }
    }
}
