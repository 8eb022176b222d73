/*
 * Currency reward amount; the converter sets 0 when skuData is absent.
 */
namespace BRITEVEX.PickGame.Model.Dto.Rewards.SkuData
{
	public class CurrencySkuDataDto
	{
		public double amount; 
	}
}
