// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreGoodsItem is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreGoodsItem
    {
        public virtual global::System.Collections.Generic.Dictionary<string, double> skuData { get; set; }
        public virtual int skuId { get; set; }
    }
}
