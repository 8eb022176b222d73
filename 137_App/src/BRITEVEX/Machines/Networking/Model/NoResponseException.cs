// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.NoResponseException is used here but not held by this program.
// The machines' requests go through ApiCommunication, whose NoResponseException is one of these (it derives from it).

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class NoResponseException : global::System.Exception
    {
        public NoResponseException() { }
        public NoResponseException(string arg0) : base(arg0) { }
        public NoResponseException(string arg0, global::System.Exception innerException) : base(arg0, innerException) { }
    }
}
