// Stand-in for the relogin API's BRITEVEX.Relogin.API.Events.ReloginCommandParams: the payload of the
// "BRITEVEX.Relogin"/"ReloginEvent" command, naming who asked for the re-login (e.g. "idfa").
namespace BRITEVEX.Relogin.API.Events
{
    public class ReloginCommandParams
    {
        public string Source { get; set; }
    }
}
