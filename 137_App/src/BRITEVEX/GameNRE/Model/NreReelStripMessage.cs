// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreReelStripMessage is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreReelStripMessage
    {
        public virtual dynamic reelStrip { get; set; }
    }
}
