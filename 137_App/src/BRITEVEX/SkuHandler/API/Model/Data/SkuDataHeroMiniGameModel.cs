/*
 * Item data naming a hero by an int id, read back through GetData or TryAs.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataHeroMiniGameModel : SkuDataModelBase
    {
        public SkuDataHeroMiniGameModel(int heroId, string subSkuId) : base(subSkuId)
        {
            HeroId = heroId;
        }

        public int HeroId { get; }
    }
}
