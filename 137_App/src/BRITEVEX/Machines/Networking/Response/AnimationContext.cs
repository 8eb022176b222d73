// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Response.AnimationContext is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Response
{
    public partial class AnimationContext
    {
        public virtual void Ended(global::BRITEVEX.Machines.Networking.Response.AnimationContext context, dynamic arg1) { }
        public virtual global::ArtEngine.Core.ArtEngine.Contract.IDataMessage Message { get; set; }
    }
}
