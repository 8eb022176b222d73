// Stand-in for the promotion data of BRITEVEX.Boosters.API.Model.LevelBlastData: the level-blast promotion's settings as the
// server sends them (the level whose last digit is golden, the popup's label, the multiplier it adds).

namespace BRITEVEX.Boosters.API.Model
{
    public partial class LevelBlastData
    {
        public int level;
        public string label;
        public double multiplier;
    }
}
