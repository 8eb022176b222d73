// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game423.Bonus.MontezumaBonusView is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game423.Bonus
{
    public partial class MontezumaBonusView
    {
        public MontezumaBonusView() { }
        public virtual dynamic Item0 { get; set; }
        public virtual dynamic Item1 { get; set; }
        public MontezumaBonusView(string resourcesPath) { }
        protected virtual void OnInitialize() { }
    }
}
