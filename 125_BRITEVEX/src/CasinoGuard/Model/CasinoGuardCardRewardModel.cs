/*
 * SKU data for card rewards, built by the model builder from the DTO's card fields. Its
 * constructor passes an empty string to the base constructor.
 */
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.CasinoGuard.Model
{
    public class CasinoGuardCardRewardModel : SkuDataModelBase
    {
	    public readonly int Rareness;
		public readonly string Type;
		public readonly int CardCount;

	    public CasinoGuardCardRewardModel(int rareness, string type, int cardCount) : base(string.Empty)
	    {
		    Rareness = rareness;
		    Type = type;
		    CardCount = cardCount;
	    }
    }
}
