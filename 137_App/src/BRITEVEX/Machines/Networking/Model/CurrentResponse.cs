// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.CurrentResponse is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class CurrentResponse
    {
        public virtual int Count { get; set; }
        public virtual bool NextSpinWillBeFirstFreeSpin { get; set; }
        public virtual bool NextSpinWillBeFreeSpin { get; set; }
        public virtual bool NextSpinWillBeRespin { get; set; }
        public virtual bool WasFreeSpin { get; set; }
        public virtual bool WasRegularSpin { get; set; }
        public virtual bool WasRespin { get; set; }
    }
}
