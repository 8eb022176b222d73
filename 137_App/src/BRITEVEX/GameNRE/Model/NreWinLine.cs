// The game server's win line of a spin (BRITEVEX.GameNRE.Model.NreWinLine), written from its callers: the line, the icons
// on it (linear indexes), its win and multiplier, whether it is a bonus or scatter line.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreWinLine
    {
        public virtual bool bonus { get; set; }
        public virtual int[] icons { get; set; }
        public virtual int lineId { get; set; }
        public virtual bool scatter { get; set; }
        public virtual double scatterBucksMultiplier { get; set; }
        public virtual double winAmount { get; set; }
    }
}
