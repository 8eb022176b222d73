// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorJackpotUnlockerComponentConfigurationDto is used here but not held by this program.
// Machine 429's configuration of one jackpot the jackpot panel unlocks: the number its caller gives first and the jackpot's id.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorJackpotUnlockerComponentConfigurationDto
    {
        public KingsValorJackpotUnlockerComponentConfigurationDto(int arg0, int jackpotId)
        {
            Arg0 = arg0;
            JackpotId = jackpotId;
        }

        public int Arg0 { get; }

        public int JackpotId { get; }
    }
}
