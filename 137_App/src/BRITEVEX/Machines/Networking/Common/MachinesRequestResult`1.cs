// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Common.MachinesRequestResult is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Common
{
    public partial class MachinesRequestResult<T>
    {
        public MachinesRequestResult() { }
        public static dynamic CancelledResult { get; set; }
        public static global::BRITEVEX.Machines.Networking.Common.MachinesRequestResult<global::BRITEVEX.Machines.Controllers.PreloaderResults.BonusPreloaderResultBase> InvalidResult { get; set; }
        public virtual bool IsCancelled { get; set; }
        public virtual bool IsCompleted { get; set; }
        public virtual bool IsInvalid { get; set; }
        public MachinesRequestResult(dynamic result) { }
        public virtual dynamic Result { get; set; }
    }
}
