/*
 * Converts item DTOs into BonusGameItem models. Each item's untyped info is parsed as JSON through
 * an anonymous-type template, and its characteristic string is mapped to a free, paid or undefined
 * item type.
 */
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal class BonusGameItemBuilder : IBonusGameItemBuilder
    {
        private const string FreePickItemKind = "freePickItem";
        private const string PaidPickItemKind = "paidPickItem";

        public BonusGameItem[] BuildItems(ItemDto[] itemsDto)
        {
            // Throws if itemsDto is null; item order is kept one-to-one.
            return itemsDto.Select(BuildItem).ToArray();
        }

        private BonusGameItem BuildItem(ItemDto itemDto)
        {
            var itemInfoDtoTemplate = new
            {
                active = true,
                feature = -1,
                selected = false,
                groupId = 0,
                characteristic = string.Empty,
            };
            // itemDto.info must render as JSON through ToString; a null info throws.
            var anonymous = JsonConvert.DeserializeAnonymousType(itemDto.info.ToString(), itemInfoDtoTemplate);
            var itemKind = ConvertToItemKind(anonymous.characteristic);
            return new BonusGameItem(itemDto.itemId, anonymous.active, anonymous.feature, anonymous.selected,
                anonymous.groupId, itemKind);
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "freePickItem" gives Free, while "FreePickItem",
        /// an empty string or null falls to Undefined.
        /// </summary>
        private static BonusGameItemType ConvertToItemKind(string itemKindString)
        {
            switch (itemKindString)
            {
                case FreePickItemKind:
                    return BonusGameItemType.Free;

                case PaidPickItemKind:
                    return BonusGameItemType.Paid;

                default:
                    return BonusGameItemType.Undefined;
            }
        }
    }
}
