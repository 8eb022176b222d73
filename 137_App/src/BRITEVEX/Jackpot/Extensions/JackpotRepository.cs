// Stand-in written from the program's callers: BRITEVEX.Jackpot.Extensions.JackpotRepository is used here but not held by this program.

namespace BRITEVEX.Jackpot.Extensions
{
    public partial class JackpotRepository
    {
        public virtual dynamic Announcements { get; set; }
        public event global::System.Action<global::BRITEVEX.Jackpot.Extensions.JackpotCollection> DataUpdated;
        public virtual dynamic Feature { get; set; }
        public virtual global::BRITEVEX.Jackpot.Extensions.JackpotCollection Jackpots { get; set; }
        public virtual global::BRITEVEX.Jackpot.API.Dto.JackpotGetMinigameResponse RestoreJackpotGame { get; set; }
        public virtual dynamic RestoreQueue { get; set; }
        public virtual global::System.Threading.Tasks.Task WaitRestoreData() => default;
    }
}
