// Stand-in written from the program's callers: BRITEVEX.Shared.Login.AuthenticationExternalDataUpdater is used here but not held by this program.

namespace BRITEVEX.Shared.Login
{
    public partial class AuthenticationExternalDataUpdater
    {
        public static event global::System.Action<string> AuthenticationDataReceived;
    }
}
