// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreClientConfig is used here but not held by this program.
// The client config of a machine's start-game response: its config groups by name, as the server sends them.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreClientConfig
    {
        public partial class NreStartGameClientConfig
        {
            public global::System.Collections.Generic.Dictionary<string, object> Groups { get; set; } =
                new global::System.Collections.Generic.Dictionary<string, object>();
        }
    }
}
