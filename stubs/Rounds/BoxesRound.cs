// Stand-in written from the program's callers: Rounds.BoxesRound is used here but not held by this program.

namespace Rounds
{
    public partial class BoxesRound
    {
        public virtual void OnRestore(global::BRITEVEX.Machines.Slots.Games.Game321.MiniGame.RestoreDto restoreDto) { }
        public virtual dynamic Scene { get; set; }
        public virtual void TurnOffBackgroundMusic() { }
        public virtual void TurnOnBackgroundMusic() { }
        public virtual dynamic WaitForResult(global::BRITEVEX.Machines.MiniGames.Infra.Processor processor) => default;
    }
}
