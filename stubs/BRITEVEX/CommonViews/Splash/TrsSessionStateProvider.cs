// Stand-in for the framework's session state of the splash (an implementation of BRITEVEX.CommonViews.Splash.ITrsSessionStateProvider):
// whether this session is the welcome bonus's; a stored flag (the machine preloader reads it), false until set.
namespace BRITEVEX.CommonViews.Splash
{
    public class TrsSessionStateProvider : ITrsSessionStateProvider
    {
        public bool IsWelcomeBonusSession { get; set; }
    }
}
