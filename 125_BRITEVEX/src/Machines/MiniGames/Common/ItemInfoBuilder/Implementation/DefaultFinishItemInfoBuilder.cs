/*
 * Builds the end-of-game item list. Every position in the values array is a candidate, kept only
 * if it is the user's selection or was not among the user's choices. Unselected items get the Dim
 * flag added to their Win or Lose state.
 */
using System.Linq;
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Contracts;
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Dtos;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Implementation
{
    public class DefaultFinishItemInfoBuilder : DefaultItemInfoBuilderBase
    {
        public override ItemInfo[] Build(BRITEVEX.GameNRE.Model.CommonResponse response)
        {
            if (!response.HasUserChoises() || !response.HasValues())
            {
                return Core.Utils.Array<ItemInfo>.Empty;
            }

            // Ids are plain indexes, so 4 values give 0..3 and each value lines up with its own
            // id. With userChoices [1,3] and userSelection 3, the result holds ids 0, 2 and 3,
            // with 3 selected and 0 and 2 dimmed.
            var fullChoices = Enumerable.Range(0, response.values.Length).ToArray();

            return CollectItemInfos(
                fullChoices,
                response.values,
                id => id == response.userSelection,
                GetEndItemInfoState,
                id => id == response.userSelection || System.Array.FindIndex(response.userChoices, choice => choice == id) == -1
                );
        }

        protected virtual ItemInfoState GetEndItemInfoState(int id, long amount, bool selected)
        {
            return
                selected
                    ? GetItemInfoState(id, amount)
                    : ItemInfoState.Dim | GetItemInfoState(id, amount);
        }
    }
}
