/*
 * Item data holding a bonus game's type and uid as two strings; neither is checked or parsed here.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataMfeBonusGameModel : SkuDataModelBase
    {
        public SkuDataMfeBonusGameModel(string gameType, string gameUid, string subSkuId) : base(subSkuId)
        {
            GameType = gameType;
            GameUid = gameUid;
        }

        public string GameType { get; }

        public string GameUid { get; }
    }
}
