/*
 * Splits server items into cards and wheel sectors by the groupId in each item's info, ordering
 * each list by itemId. Each list gets only its own combinations: ids below 15 go to cards, and 15
 * and above go to sectors. SelectedSector needs an opened sector that is both active and selected;
 * SelectedCard is the first selected card.
 */
namespace BRITEVEX.MacauBonus.BonusGameContainer.Models
{
    using System.Linq;

    using global::BonusGame.Api.Model.Dto.V1;
    using BRITEVEX.BonusGame.Common;

    public class MacauBonusData
    {
        public MacauBonusCard[] Cards;
        public MacauBonusSector[] Sectors;
        public MacauBonusSector[] OpenedSectors;
        public MacauBonusCard[] OpenedCards = new MacauBonusCard[0];

        public MacauBonusSector SelectedSector => this.OpenedSectors?.FirstOrDefault(s => s.Active && s.Selected);

        public MacauBonusCard SelectedCard => this.Cards?.FirstOrDefault(s => s.Selected);

        /// <summary>
        /// Counts only the active opened sectors.
        /// </summary>
        public int SectorsCount => this.OpenedSectors.Count(s => s.Active);

        public MacauBonusData(ItemDto[] items, CombinationDto[] combinations, bool onlySelected = false)
        {
            var cardsCombinations = combinations.Where(c => c.combinationId < 15).ToArray();
            // When onlySelected is true, the cards are built first and then filtered to the
            // selected ones.
            this.Cards = items.Where(c => c.info.ToObject<MacauBonusItemInfoDto>().groupId == 0).OrderBy(item => item.itemId).Select(item => new MacauBonusCard(item, cardsCombinations)).Where(c => !onlySelected || c.Selected).ToArray();

            var sectorCombinations = combinations.Where(c => c.combinationId >= 15).ToArray();
            this.Sectors = items.Where(c => c.info.ToObject<MacauBonusItemInfoDto>().groupId == 1).OrderBy(item => item.itemId).Select(item => new MacauBonusSector(item, sectorCombinations)).ToArray();
        }
    }
}
