// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorJackpotUnlockerComponentConfigurationDto is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorJackpotUnlockerComponentConfigurationDto
    {
        public KingsValorJackpotUnlockerComponentConfigurationDto() { }
        public KingsValorJackpotUnlockerComponentConfigurationDto(int arg0, dynamic megaJackpotId) { }
    }
}
