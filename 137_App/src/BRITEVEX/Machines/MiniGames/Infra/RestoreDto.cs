// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Infra.RestoreDto is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public partial class RestoreDto
    {
        public virtual long[] Icons { get; set; }
        public virtual int LastSelection { get; set; }
        public virtual int Multiplier { get; set; }
        public virtual int Picks { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Game275.MiniGame.RoundType RoundType { get; set; }
        public virtual dynamic SelectedIndexes { get; set; }
        public virtual dynamic TotalWin { get; set; }
        public virtual dynamic UserSelections { get; set; }
    }
}
