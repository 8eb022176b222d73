// Stand-in written from the program's callers: BRITEVEX.Boosters.API.Model.LevelUpPromotionData is used here but not held by this program.

namespace BRITEVEX.Boosters.API.Model
{
    public partial class LevelUpPromotionData
    {
        public virtual bool IsGolden { get; set; }
        public virtual dynamic Label { get; set; }
        public virtual double Multiplier { get; set; }
    }
}
