// Stand-in for the framework's promotions provider contract (BRITEVEX.Promotions.Contracts.IPromotionProvider): the
// running promotions, null until they are read.
using BRITEVEX.Promotions.Model;

namespace BRITEVEX.Promotions.Contracts
{
    public interface IPromotionProvider
    {
        GamePromotions Promotions { get; }
    }
}
