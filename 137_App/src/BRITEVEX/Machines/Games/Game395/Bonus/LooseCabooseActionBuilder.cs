// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game395.Bonus.LooseCabooseActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class LooseCabooseActionBuilder
    {
        public virtual global::System.Action CarToInitial { get; set; }
        public virtual global::System.Func<dynamic> PlayBissWaiting { get; set; }
        public virtual global::System.Action<dynamic> PlayThrowType { get; set; }
        public virtual global::System.Func<int?, global::System.Threading.Tasks.Task> ThrowSpinAnimation { get; set; }
    }
}
