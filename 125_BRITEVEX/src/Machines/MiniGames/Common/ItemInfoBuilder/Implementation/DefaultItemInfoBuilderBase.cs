/*
 * Shared machinery for item info builders. Subclasses supply the ids, the values and the
 * callbacks, and CollectItemInfos turns them into ItemInfo entries in choice order, with amounts
 * mapped to Win or Lose by sign.
 */
using System;
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Contracts;
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Dtos;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Implementation
{
    public abstract class DefaultItemInfoBuilderBase : IItemInfoBuilder
    {
        public abstract ItemInfo[] Build(BRITEVEX.GameNRE.Model.CommonResponse response);

        protected ItemInfo[] CollectItemInfos(
            int[] userChoices,
            long[] values,
            Func<int, bool> selectedSource,
            Func<int, long, bool, ItemInfoState> itemInfoStateSource,
            Func<int, bool> conditionSource = null)
        {
            var result = new List<ItemInfo>();

            // Values are matched to choices by position, not by id, so values must be at least as
            // long as userChoices or the indexing throws. Choices rejected by conditionSource are
            // skipped, and a null filter keeps all of them.
            for (var iChoice = 0; iChoice < userChoices.Length; iChoice++)
            {
                var choice = userChoices[iChoice];
                if (conditionSource == null || conditionSource(choice))
                {
                    var value = values[iChoice];
                    var selected = selectedSource(choice);
                    var itemState = itemInfoStateSource(choice, value, selected);
                    
                    result.Add(CreateItemInfo(choice, itemState, value, selected));
                }
            }

            return result.ToArrayOrSelf();
        }

        protected ItemInfo CreateItemInfo(int id, ItemInfoState itemInfoState, long amount, bool selected)
        {
            return new ItemInfo(id, itemInfoState, amount, selected);
        }

        protected ItemInfoState GetItemInfoState(int id, long amount)
        {
            // Zero or negative amounts count as a loss, so 0 gives Lose and 250 gives Win.
            return amount <= 0 ? ItemInfoState.Lose : ItemInfoState.Win;
        }
    }
}
