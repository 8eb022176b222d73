// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.NoResponseException is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class NoResponseException : global::System.Exception
    {
        public NoResponseException() { }
        public NoResponseException(string arg0) { }
        public NoResponseException(string arg0, global::System.Exception innerException) { }
    }
}
