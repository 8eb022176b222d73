/*
 * Builds item infos for the items the user has picked, pairing each choice with the value at the
 * same position. Only the choice equal to userSelection is marked selected, and every item gets
 * the Win state.
 */
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Dtos;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Implementation
{
    public class DefaultClickItemInfoBuilder : DefaultItemInfoBuilderBase
    {
        public override ItemInfo[] Build(BRITEVEX.GameNRE.Model.CommonResponse response)
        {
            if (!response.HasUserChoises() || !response.HasValues())
            {
                return Core.Utils.Array<ItemInfo>.Empty;
            }

            return CollectItemInfos(
                response.userChoices,
                response.values,
                id => id == response.userSelection,
                (id, value, selected) => ItemInfoState.Win
                );
        }
    }
}
