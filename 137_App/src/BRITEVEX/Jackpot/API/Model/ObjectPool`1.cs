// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.ObjectPool is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class ObjectPool<T>
    {
        public virtual void Dispose() { }
        public virtual void Return(global::BRITEVEX.Jackpot.View.JackpotWheelSector sector) { }
        public virtual dynamic TakeOne() => default;
    }
}
