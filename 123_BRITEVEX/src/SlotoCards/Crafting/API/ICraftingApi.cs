/*
 * Declares the crafting server calls; collectionId is int? in each, so null can be passed, and
 * wheel ids are long.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.Crafting.Model.Dto;

namespace BRITEVEX.SlotoCards.Crafting.API
{
    public interface ICraftingApi
    {
        Task<CraftPreviewCollectionDto> GetCraftPreviewInfo(int? collectionId);
        Task<CraftingWheelDto> GetWheelInfo(long wheelId, int? collectionId);
        Task<CraftPlayInfoDto> PostPlay(long wheelId, int[] cardIds, int? collectionId);
    }
}
