// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotMinigameStep is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class JackpotMinigameStep
    {
        public virtual global::BRITEVEX.Jackpot.API.Dto.JackpotMinigameOption[] options { get; set; }
        public virtual int step_number { get; set; }
    }
}
