/*
 * SKU data holding only the board id, which is read-only after construction.
 */
namespace BRITEVEX.LevelMap.Api.Model.SkuData
{
    public class LevelMapBallinkoSkuDataModel : LevelMapSkuDataModelBase
    {
        public readonly string BoardId;

        public LevelMapBallinkoSkuDataModel(string boardId)
        {
            BoardId = boardId;
        }
    }
}
