/*
 * SlotoHeroes store box kinds, numbered 0 to 3 in declared order.
 */
namespace BRITEVEX.InGameStore.Model.SlotoHeroes {
	public enum SlotoHeroesStorePurchaseTypeEnum
	{
		SilverLionBox,
		ComingSoonBox,
		SlotoHeroesBlackBox,
		DecreasedPriceBox
	}
}
