/*
 * Declares the two operations the root controller forwards from the bus: listing a feature's boxes
 * and opening a given box.
 */
using System.Threading.Tasks;
using BRITEVEX.LootBox.Contracts;

namespace BRITEVEX.LootBox.Service
{
    public interface ILootBoxService
    {
	    Task<LootBoxesInfoDto> GetLootBoxesGuid(string featureKey);

	    Task<LootBoxContentDto> OpenLootBox(LootBoxInfoDto lootBoxInfo);
	}
}
