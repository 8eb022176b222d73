/*
 * Selection data with public setters, unlike the read-only models next to it.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    internal class CardsSelectionModel
    {
        public int[] WheelIds { get; set; }
        public  int[] Cards { get; set; }
        public  int[] CardsAmount { get; set; }
        public bool ChooseForMe { get; set; }
    }
}
