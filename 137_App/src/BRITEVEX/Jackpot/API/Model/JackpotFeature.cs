// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotFeature is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class JackpotFeature
    {
        public virtual bool IsEnabled { get; set; }
    }
}
