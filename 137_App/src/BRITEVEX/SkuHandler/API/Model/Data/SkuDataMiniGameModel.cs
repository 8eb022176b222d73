/*
 * Item data with a mini-game's template id and its MiniGameType.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataMiniGameModel : SkuDataModelBase
    {
        public SkuDataMiniGameModel(string templateId, MiniGameType type, string subSkuId) : base(subSkuId)
        {
            TemplateId = templateId;
            Type = type;
        }

        public string TemplateId { get; }

        /// <summary>
        /// WildCard and Wild equal VideoPokerMiniGame, so this value cannot tell the three apart.
        /// </summary>
        public MiniGameType Type { get; }
    }
}
