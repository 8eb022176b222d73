// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotMinigameOption is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class JackpotMinigameOption
    {
        public virtual dynamic SectorType() => default;
        public virtual long option_id { get; set; }
        public virtual int option_number { get; set; }
        public virtual dynamic prize { get; set; }
        public virtual int value { get; set; }
    }
}
