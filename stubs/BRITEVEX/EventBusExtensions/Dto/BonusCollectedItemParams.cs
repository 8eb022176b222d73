// Stand-in for the framework's collected gift bonus (BRITEVEX.EventBusExtensions.Dto.BonusCollectedItemParams), which
// the arena publishes on "BRITEVEX.Arena:GiftUserBonuses"/"UserBonusCollected": the SKU the bonus granted and its
// result (for a game, the game's id).
namespace BRITEVEX.EventBusExtensions.Dto
{
    public class BonusCollectedItemParams
    {
        public int SkuId;

        public string Result;
    }
}
