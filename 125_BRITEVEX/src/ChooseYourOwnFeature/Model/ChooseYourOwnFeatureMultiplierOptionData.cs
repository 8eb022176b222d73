/*
 * One multiplier option's name and spins range, as derived by the item data builder.
 */
namespace BRITEVEX.ChooseYourOwnFeature.Model
{
    public class ChooseYourOwnFeatureMultiplierOptionData
    {
        public string MultiplierOptionName { get; set; }
        public int MinFS { get; set; }
        public int MaxFS { get; set; }
        public int DefaultFS { get; set; }
    }
}
