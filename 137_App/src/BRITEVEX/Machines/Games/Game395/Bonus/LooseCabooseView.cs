// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game395.Bonus.LooseCabooseView is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class LooseCabooseView
    {
        public virtual void PlaySeriesIn(dynamic bishwait) { }
        public virtual global::System.Threading.Tasks.Task PlayThrowSpinResult(int? arg0) => default;
    }
}
