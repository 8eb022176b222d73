/*
 * Rebuilds the item list after a restore from the response's additional values, pairing
 * RESTORE_CHOISES ids with RESTORE_VALUES amounts by position. No item is selected, and every item
 * gets the Win state.
 */
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Dtos;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Implementation
{
    public class DefaultRestoreItemInfoBuilder : DefaultItemInfoBuilderBase
    {
        public override ItemInfo[] Build(BRITEVEX.GameNRE.Model.CommonResponse response)
        {
            if (!response.HasAdditionalValues())
            {
                return Core.Utils.Array<ItemInfo>.Empty;
            }

            var choices = response.GetAdditionalValuesOrEmpty<int>("RESTORE_CHOISES");
            // The values list must be at least as long as the choices list, because amounts are
            // read by each choice's position.
            var values = response.GetAdditionalValuesOrEmpty<long>("RESTORE_VALUES");

            return CollectItemInfos(
                choices, 
                values,
                id => false,
                (id, value, selected) => ItemInfoState.Win
                );
        }
    }
}
