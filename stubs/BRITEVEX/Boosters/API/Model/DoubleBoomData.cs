// Stand-in for the promotion data of BRITEVEX.Boosters.API.Model.DoubleBoomData: the double-boom promotion's settings as the
// server sends them (even or odd levels golden, the popup's label, the multiplier it adds).

namespace BRITEVEX.Boosters.API.Model
{
    public partial class DoubleBoomData
    {
        public bool isEven;
        public string label;
        public double multiplier;
    }
}
