/*
 * Item data naming a board by its string id, alongside the inherited sub-SKU id.
 */
namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public class SkuDataPachinkoModel : SkuDataModelBase
    {
        public SkuDataPachinkoModel(string boardId, string subSkuId) : base(subSkuId)
        {
            BoardId = boardId;
        }

        public string BoardId { get; }
    }
}
